/*
 * Android implementation of ITracker that the plugin registers in Load, with its tracking
 * identifier and session flag kept in static fields shared across instances.
 */
using Android.App;
using Android.Util;
using Android.Content;
using Cirrious.MvvmCross.Droid.Interfaces;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace DrabeLix.Plugins.GoogleAnalytics.Droid
{
    public class Tracker : ITracker, IMvxServiceConsumer<IMvxAndroidCurrentTopActivity>, IMvxServiceConsumer
    {
        /// <summary>
        /// Static, so one flag covers every Tracker instance in the process.
        /// </summary>
        static bool sessionStarted;
        public static string TrackingId;

        #region ITracker implementation

        public void Initialize(object appContext, string trackingId)
        {
        }

        public void SessionBegin(string screenName)
        {
        }

        public void SessionEnd()
        {
        }

        /// <summary>
        /// screenName defaults to null, so callers may pass only the view.
        /// </summary>
        public void ViewStart(object view, string screenName = null)
        {
        }

        public void ViewStop(object view)
        {
        }

        public void TrackUserSignIn(string customerName, int userId, string userName)
        {
        }

        public void TrackEvent(string eventCategory, string eventAction, string eventLabel)
        {
        }

        #endregion
    }
}
