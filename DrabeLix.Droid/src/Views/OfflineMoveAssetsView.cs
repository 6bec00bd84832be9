/*
 * Sets the move-assets layout and sends back navigation to the view model's cancel command,
 * passing on the animated flag.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Utils;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
	public class OfflineMoveAssetsView : BaseView<OfflineMoveAssetsViewModel>
	{
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.OfflineMoveAssets);

			base.OnViewModelSet();
        }

        protected override void DoBack(bool animated)
        {
            ViewModel.DoCancelCommand(animated);
        }
	}
}
