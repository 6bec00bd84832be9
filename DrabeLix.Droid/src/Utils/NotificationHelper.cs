/*
 * Posts a notification with optional sound and an optional indeterminate progress bar, and returns
 * the built Notification. On Android 8.0 and later, the sound choice also selects one of two
 * channels created here: one with high importance and one with low importance.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Support.V4.App;

namespace DrabeLix.Droid.Utils
{
    public static class NotificationHelper
    {
        public static Notification SendNotification(Context context, string contentText, string tickerText, string contentTitle,
            bool playSound, bool showProgress, int notifivcationId, int icon)
        {
            // Notifications with sound share one channel and silent ones share another; each channel's
            // name is the first caller's title.
            string channelId = playSound
                ? CreateNotificationChannel(context, "drabelix.droid.utils.NotificationHelper", contentTitle)
                : CreateSilentNotificationChannel(context, "drabelix.droid.utils.NotificationHelper.Silent", contentTitle);
            // Below Android 8.0 the channel helpers return string.Empty, because channels do not
            // exist on those versions.
            NotificationCompat.Builder builder = new NotificationCompat.Builder(context, channelId);

            builder.SetContentTitle(contentTitle);
            builder.SetTicker(tickerText);
            builder.SetContentText(contentText);
            builder.SetSmallIcon(icon);
            // With showProgress true and max 0, an indeterminate bar is shown; with false, no bar
            // appears.
            builder.SetProgress(0, 0, showProgress);

            Notification notification = builder.Build();

            // These fields are set on the built notification. From Android 8.0 onward, sound and
            // alerting are governed by the channel's importance instead.
            if (playSound)
            {
                notification.Sound = RingtoneManager.GetDefaultUri(RingtoneType.Notification);
                notification.Defaults = NotificationDefaults.All;
            }
            else
            {
                notification.Defaults = NotificationDefaults.Lights;
            }

            NotificationManager mgr = (NotificationManager)context.GetSystemService(Context.NotificationService);
            // Posting again with the same id replaces the earlier notification that has that id.
            mgr.Notify(notifivcationId, notification);

            return notification;
        }

        /// <summary>
        /// Creates a high-importance channel whose lock-screen visibility is Private, and returns
        /// the id for the builder. Only the silent variant is private to this class; this one is
        /// public.
        /// </summary>
        public static string CreateNotificationChannel(Context context, string channelId, string channelName)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var channel = new NotificationChannel(channelId, channelName, NotificationImportance.High)
                {
                    LockscreenVisibility = NotificationVisibility.Private
                };

                var manager = context.GetSystemService(Context.NotificationService) as NotificationManager;
                manager?.CreateNotificationChannel(channel);

                return channelId;
            }

            return string.Empty;
        }

        /// <summary>
        /// Same as CreateNotificationChannel, but with Low importance, which makes no sound.
        /// </summary>
        private static string CreateSilentNotificationChannel(Context context, string channelId, string channelName)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var channel = new NotificationChannel(channelId, channelName, NotificationImportance.Low)
                {
                    LockscreenVisibility = NotificationVisibility.Private
                };

                var manager = context.GetSystemService(Context.NotificationService) as NotificationManager;
                manager?.CreateNotificationChannel(channel);

                return channelId;
            }

            return string.Empty;
        }
    }
}
