/*
 * Keeps the app running in the foreground by posting a persistent notification when the service is
 * started. OnStartCommand builds the notification on a channel created by NotificationHelper and
 * calls StartForeground. Returning Sticky asks the system to recreate the service if it is killed.
 * OnDestroy drops the foreground state, and OnBind returns null, so clients cannot bind to the
 * service.
 */
using System;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using DrabeLix.Droid.Utils;

namespace DrabeLix.Droid
{
    [Service]
    public class BackgroundJobImitatorService : Service
    {
        private int soundId = 0;
        private SoundPool soundPool = null;
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            DoJob();

            return StartCommandResult.Sticky;
        }

        public override void OnDestroy()
        {
            StopJob();
        }

        private void StopJob()
        {
            if (soundPool != null)
                soundPool.Stop(soundId);

            // Passing true also removes the notification that DoJob posted.
            base.StopForeground(true);
        }

        private void DoJob()
        {
            String channelId = NotificationHelper.CreateNotificationChannel(this, "drabelix.droid.BackgroundJobImitatorService", "VAT 2Go is running in background.");

            var noti = new Android.Support.V4.App.NotificationCompat.Builder(this, channelId)
                .SetContentTitle("VAT 2Go is running in background.")
                .SetSmallIcon(Resource.Drawable.VATIcon)
                .SetContentText("VAT 2Go is running in background.")
                .Build();

            noti.Defaults = NotificationDefaults.Lights;
            noti.Vibrate = new long[] { 0 };
            // NoClear is OR-ed into the existing flags so that the user cannot swipe the
            // notification away while the service runs.
            noti.Flags = noti.Flags | NotificationFlags.NoClear;

            //start immediately
            base.StartForeground(3455342, noti);
        }
    }
}
