using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using DrabeLix.Common;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Controls;

namespace DrabeLix.Droid.Utils
{
    /// <summary>
    /// Helper class for UI operations
    /// </summary>
    public static class UIHelper
    {
        /// <summary>
        /// Determines whether[is new than gingerbread].
        /// </summary>
        /// <value>
        /// <c> true </c> if [is new than gingerbread]; otherwise, <c> false </c>.
        /// </value>
        public static bool NewerThanGingerbread
        {
            get { return Build.VERSION.SdkInt >= BuildVersionCodes.Honeycomb; }
        }

        /// <summary>
        /// Gets or sets the last activity time.
        /// </summary>
        /// <value>
        /// The last activity time.
        /// </value>
        public static DateTime LastActivityTime
        {
            get;
            set;
        }

        /// <summary>
        /// Dps to px.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="dp">The dp.</param>
        /// <returns>PX</returns>
        public static int DpToPx(Context context, int dp)
        {
            var displayMetrics = context.Resources.DisplayMetrics;
            // Uses the horizontal physical dpi against the default density, so the result can
            // differ from PxToDp, which uses DensityDpi.
            var px = (int) Math.Round(dp*(displayMetrics.Xdpi/(int) DisplayMetricsDensity.Default));
            return px;
        }

        /// <summary>
        /// Pxes to dp.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="px">The px.</param>
        /// <returns>DP</returns>
        public static int PxToDp(Context context, int px)
        {
            var displayMetrics = context.Resources.DisplayMetrics;
            // For example, 320 px at 320 dpi against a default of 160 gives 160 dp; the result is
            // truncated, not rounded.
            var dp = (int) (px/((int) displayMetrics.DensityDpi/(float) DisplayMetricsDensity.Default));
            return dp;
        }

        /// <summary>
        /// Gets the app version.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>App version</returns>
        public static string GetAppVersion(Context context)
        {
            var pInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);
            return pInfo.VersionName;
        }

        /// <summary>
        /// Sets the background.
        /// </summary>
        /// <param name="activity">The activity.</param>
        public static void SetBackground(this Activity activity)
        {
            var background = activity.Resources.GetDrawable(Resource.Drawable.Background);
            background.SetDither(true);
            activity.Window.SetBackgroundDrawable(background);
            // Dither is set on the decor view's background too.
            activity.Window.DecorView.Background.SetDither(true);
        }

        /// <summary>
        /// Gets the power image.
        /// </summary>
        /// <param name="power">The power.</param>
        /// <returns>power</returns>
        public static int GetTransmitPowerImage(TransmitPower power)
        {
            switch (power)
            {
                case TransmitPower.P25:
                    return Resource.Drawable.radiobutton_low;

                case TransmitPower.P50:
                    return Resource.Drawable.radiobutton_medium;

                case TransmitPower.P75:
                    return Resource.Drawable.radiobutton_high;

                // Any power value other than Low, Medium or High shows the custom icon.
                default:
                    return Resource.Drawable.radiobutton_custom;
            }
        }

        /// <summary>
        /// Sets the swipe panel button behaviour.
        /// </summary>
        /// <param name="activity">The activity.</param>
        /// <param name="viewModel">The view model.</param>
        public static void SetSwipePanelButtonBehaviour(Activity activity, BaseViewModel viewModel)
        {
            var openDrawerButton = activity.FindViewById<ImageButton>(Resource.Id.openDrawerButton);
            var drawer = activity.FindViewById<CustomDrawerLayout>(Resource.Id.drawer);

            if (openDrawerButton != null && drawer != null)
            {
                openDrawerButton.Click += (s, e) =>
                {
                    viewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.OpenLeftMenu);
                    drawer.OpenDrawer((int) GravityFlags.Start);
                };
            }
        }

        /// <summary>
        /// Dips to pixels.
        /// </summary>
        /// <param name="dip">The dip.</param>
        /// <param name="context">The context.</param>
        /// <returns>Pixels</returns>
        public static int DipToPixels(this int dip, Context context)
        {
            // Density is multiplied by dip first, and the product is then cast to int.
            return (int) (context.Resources.DisplayMetrics.Density*dip);
        }
    }
}
