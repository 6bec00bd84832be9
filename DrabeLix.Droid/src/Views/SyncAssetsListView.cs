/*
 * Shows the list of sync assets and handles its back arrow. The arrow clears the selection in the
 * view model and then navigates to the main view model.
 */
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using DrabeLix.Core.Utils;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class SyncAssetsListView : BaseView<SyncAssetsListsViewModel>
	{
        ImageButton backButton;

        /// <summary>
        /// The button is looked up once after SetContentView and then reused from the field.
        /// </summary>
        ImageButton BackButton
        {
            get
            {
                if (this.backButton == null)
                {
                    backButton = FindViewById<ImageButton>(Resource.Id.arrowButton);
                }
                return this.backButton;
            }
        }

        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.SyncAssetList);

            base.OnViewModelSet();

            BackButton.Click += (s, e) =>
            {
                // The selection is cleared before leaving, so the main screen is reached with an
                // empty asset list selected.
                ViewModel.SelectEmptyAssetList();
                Close();
            };
        }

        private void Close()
        {
            // Navigates with an empty setup callback, so the main view model is reached without
            // any extra setup.
            ViewModelNavigator.Instance.NavigateToViewModel(
                this, typeof(MainViewModel), vm =>
                {
                });
        }
	}
}
