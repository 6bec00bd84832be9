using Android.App;
using Android.Content.PM;

using DrabeLix.Core.ViewModels;

namespace DrabeLix.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class SyncView : BaseView<SyncViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.Sync);

            base.OnViewModelSet();
        }

        /// <summary>
        /// Back asks whether to cancel the running synchronization instead of closing the screen
        /// straight away.
        /// </summary>
        protected override void DoBack(bool animated)
        {
            ViewModel.DoCancelSynchronizationCommand(animated);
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
