/*
 * Help screen that loads the view model's Url into a WebView once the layout is set. The WebView
 * is found lazily through its property on first use.
 */
using Android.App;
using Android.Content.PM;
using Android.Webkit;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Droid.Views
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class HelpView : BaseView<HelpViewModel>
    {
        private WebView webView;

        private WebView WebView
        {
            get { return this.webView ?? (this.webView = this.FindViewById(Resource.Id.web_view) as WebView); }
        }

        protected override void OnViewModelSet()
        {
            this.SetContentView(Resource.Layout.help_view);
            base.OnViewModelSet();
            // Runs after SetContentView, since the lazy WebView lookup needs the inflated layout.
            this.WebView.LoadUrl(this.ViewModel.Url.ToString());
        }
    }
}
