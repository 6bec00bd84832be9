/*
 * Activity for an offline location's details. It sets its layout before calling
 * base.OnViewModelSet and leaves all other behaviour to BaseView.
 */
using Android.App;
using Android.OS;
using DrabeLix.Droid.Utils;
using DrabeLix.Core.ViewModels;
using Android.Content.PM;
using Android.Content.Res;
using Android.Util;
using Android.Media;

namespace DrabeLix.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenLayout)]
	public class OfflineLocationDetailsView : BaseView<OfflineLocationDetailsViewModel>
	{
		protected override void OnViewModelSet()
		{
			SetContentView(Resource.Layout.OfflineLocationDetailsView);
			base.OnViewModelSet();
		}
	}
}
