/*
 * Shows the terms and conditions screen, which keeps no history entry. While it is resumed it
 * listens for the view model's decline event, and on a decline it sets SplashScreenActivity.Exit
 * and finishes.
 */
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using DrabeLix.Core.ViewModels;
using Android.Content.PM;
using System;

namespace DrabeLix.Droid.Views
{
	[Activity(Label = "Terms and Conditions", ScreenOrientation = ScreenOrientation.Portrait, NoHistory = true, WindowSoftInputMode = SoftInput.StateHidden)]
	public class TermsAndConditions : BaseView<TermsAndConditionsViewModel>
	{
		protected override void OnResume ()
		{
			base.OnResume ();
			// Subscribed here and removed in OnPause, so a decline is only acted on while the
			// screen is in the foreground.
			ViewModel.TermsAndConditionsDeclined += ViewModelTermsAndConditionsDeclined;
		}

		protected override void OnPause ()
		{
			ViewModel.TermsAndConditionsDeclined -= ViewModelTermsAndConditionsDeclined;
			base.OnPause ();
		}

		protected override void OnViewModelSet()
		{
			SetContentView(Resource.Layout.TermsAndConditions);
			base.OnViewModelSet();
		}

		protected void ViewModelTermsAndConditionsDeclined(object sender, EventArgs e)
		{
			// The event may be raised off the UI thread, so the handler is marshalled onto it.
			// Exit is set before Finish.
			RunOnUiThread (() => {
				SplashScreenActivity.Exit = true;
				Finish ();
			});
		}
	}
}
