using Android.App;
using Android.Content.PM;

using DrabeLix.Core.ViewModels;

namespace DrabeLix.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class SyncProfilesView : BaseView<SyncProfilesViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.SyncProfiles);

            base.OnViewModelSet();
        }

        /// <summary>
        /// Leaving without a choice tells the sync flow that no profile was selected.
        /// </summary>
        protected override void DoBack(bool animated)
        {
            ViewModel.SelectEmptySyncProfile();
            base.DoBack(animated);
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
