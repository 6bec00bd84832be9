/*
 * This is the launcher splash activity. On Android 6.0 and later it asks for runtime permissions,
 * starts crash reporting and exception monitoring, and lets the MvvmCross splash startup continue
 * only once PerrmissionAllowed is true. The static Exit and PerrmissionAllowed flags are shared
 * state. If Exit is true, the next resume closes the activity through ExitApp. A refused
 * permission shows a dialog that offers another request or an exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Cirrious.MvvmCross.Droid.Views;
using DrabeLix.Core.Utils;
using DrabeLix.Droid.Utils;

namespace DrabeLix.Droid
{
    [Activity(Label = "VAT 2Go", MainLauncher = true, Icon = "@drawable/Icon", WindowSoftInputMode = SoftInput.StateHidden, NoHistory = true)]
    public class SplashScreenActivity : MvxBaseSplashScreenActivity
    {
        public static bool Exit { get; set; }

        public static bool PerrmissionAllowed { get; set; }

        public static readonly String TrackingId = "<app-center-secret>";

        public SplashScreenActivity()
            : base(Resource.Layout.Splashscreen)
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Below API 23, permissions are granted at install, so no runtime request is needed.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                RequestRequiredPermissions();
            }
            else
            {
                PerrmissionAllowed = true;
            }

            Microsoft.AppCenter.AppCenter.Start(TrackingId, typeof(Microsoft.AppCenter.Crashes.Crashes));
            ExceptionsHandler.Instance.SatrtMonitoring();

            // A launcher intent that arrives when this activity is not the task root means the
            // app's task already exists, so the activity finishes instead of starting a second
            // splash.
            if (!IsTaskRoot && Intent.HasCategory(Intent.CategoryLauncher) && Intent.Action != null && Intent.Action.Equals(Intent.ActionMain))
            {
                Finish();
                return;
            }
        }

        protected override void OnResume()
        {
            if (Exit)
            {
                ExitApp();
                return;
            }

            // The permission dialog pauses the activity, and it resumes when the dialog closes, so
            // this flag is checked again then. Only then does base.OnResume run.
            if (PerrmissionAllowed)
            {
                base.OnResume();
            }
            else
            {
                base.OnResumeBase();
            }
        }

        private void RequestRequiredPermissions()
        {
            List<String> allPermissions = new List<string>();
            allPermissions.Add(Android.Manifest.Permission.ReadPhoneState);
            allPermissions.Add(Android.Manifest.Permission.AccessCoarseLocation);
            allPermissions.Add(Android.Manifest.Permission.AccessFineLocation);
            allPermissions.Add(Android.Manifest.Permission.AccessNetworkState);
            allPermissions.Add(Android.Manifest.Permission.WriteExternalStorage);
            allPermissions.Add(Android.Manifest.Permission.Camera);
            allPermissions.Add(Android.Manifest.Permission.Vibrate);
            allPermissions.Add(Android.Manifest.Permission.Internet);
            allPermissions.Add(Android.Manifest.Permission.Bluetooth);
            allPermissions.Add(Android.Manifest.Permission.BluetoothAdmin);

            // Only the missing permissions are requested. If all ten are already granted, the flag
            // is set without showing a dialog.
            List<string> notGranted = new List<string>();
            foreach (var permission in allPermissions)
            {
                if (ApplicationContext.CheckSelfPermission(permission) != Android.Content.PM.Permission.Granted)
                {
                    notGranted.Add(permission);
                }
            }

            if (notGranted.Count > 0)
            {
                RequestPermissions(notGranted.ToArray(), 5678);
            }
            else
            {
                PerrmissionAllowed = true;
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // All() returns true for an empty array, so an empty result also sets the flag.
            if (grantResults.All(permission => permission == Android.Content.PM.Permission.Granted))
            {
                PerrmissionAllowed = true;
            }
            else
            {
                using (var alertBuilder = new AlertDialog.Builder(this))
                {
                    alertBuilder.SetCancelable(false);
                    alertBuilder.SetMessage("Permissions denied. Application will be closed.");
                    alertBuilder.SetTitle(string.Empty);
                    // Retry checks again and requests only the permissions that are still missing.
                    alertBuilder.SetPositiveButton("Retry", (sender, e) => RequestRequiredPermissions());
                    alertBuilder.SetNegativeButton("OK", (sender, e) => ExitApp());
                    alertBuilder.Show();
                }
            }
        }

        /// <summary>
        /// Clears Exit so that a later launch is not closed straight away.
        /// </summary>
        private void ExitApp()
        {
            base.OnResumeBase();
            ViewModelNavigator.Instance.CancelNavigation();
            Finish();
            Exit = false;
        }
    }
}
