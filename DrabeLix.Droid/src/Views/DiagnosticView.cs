/*
 * Shows location diagnostics and, 2 s after the view model is set, asks the view model once to
 * refresh the GPS provider status. Both back paths remove the pending callback and dispose the
 * handler, so the refresh does not run after the user leaves.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class DiagnosticView : BaseView<DiagnosticViewModel>
    {
        private Handler handler;

        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.diagnostic_location_view);

            handler = new Handler();
            handler.PostDelayed(OnGpsStatusChanged, 2000);

            base.OnViewModelSet();
        }

        public void OnGpsStatusChanged()
        {
            try
            {
                // Any exception from the refresh is caught and ignored.
                ViewModel.GpsProviderStatusChanges();
            }
            catch { }
        }

        protected override void DoBack(bool animated)
        {
            DisposeHandler();
            base.DoBack(animated);
        }

        public override void OnBackPressed()
        {
            DisposeHandler();
            base.OnBackPressed();
        }

        private void DisposeHandler()
        {
            handler?.RemoveCallbacks(OnGpsStatusChanged);
            handler?.Dispose();
            handler = null;
        }
    }
}
