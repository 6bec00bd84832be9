using Android.App;
using Android.Content.PM;
using Cirrious.MvvmCross.Binding.Droid.Views;

using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Utils;

namespace DrabeLix.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class SyncLocationsView : BaseView<SyncLocationsViewModel>
    {
        private MvxBindableListView LocationsList => FindViewById<MvxBindableListView>(Resource.Id.LocationsList);

        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.SyncLocations);

            base.OnViewModelSet();

            new PagingHelper(LocationsList, ViewModel.DoNextCommand, () => ViewModel.CanNavigateNext);
        }

        /// <summary>
        /// Back goes up one location level; at the root it closes the selection and the sync flow.
        /// </summary>
        protected override void DoBack(bool animated)
        {
            ViewModel.DoBackOrUpCommand();
        }

        /// <summary>
        /// The back key goes the same way as a back swipe.
        /// </summary>
        public override void OnBackPressed()
        {
            DoBack(false);
        }
    }
}
