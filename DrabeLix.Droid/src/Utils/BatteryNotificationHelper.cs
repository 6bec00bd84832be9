/*
 * Turns battery change events into one-off low-battery notifications at four thresholds: 50, 30,
 * 20 and 10 percent. Four static flags remember which warnings have shown, and a charging or full
 * status clears them all.
 */
namespace DrabeLix.Droid.Utils
{
    using System;

    using Android.Content;

    using DrabeLix.Plugins.Battery.Abstraction;

    public class BatteryNotificationHelper
    {
        /// <summary>
        /// The flags are reset while charging or full, so each warning shows at most once per
        /// discharge.
        /// </summary>
        private static bool bateryPercentage50IsShow;
        private static bool bateryPercentage30IsShow;
        private static bool bateryPercentage20IsShow;
        private static bool bateryPercentage10IsShow;

        /// <summary>
        /// Only the band holding the current level is checked. At 25% the 30% warning shows if it
        /// has not yet shown. A drop straight from 60% to 15% shows only the 20% warning; the 30%
        /// and 50% warnings show only if a later report falls in their bands. Levels of 50% or more
        /// do nothing.
        /// </summary>
        public static void ProccessBatteryLevel(BatteryChangedEventArgs args, Context context)
        {
            // Any other status, such as discharging, goes on to the threshold checks.
            if (args.Status == BatteryStatus.Charging || args.Status == BatteryStatus.Full)
            {
                bateryPercentage50IsShow = false;
                bateryPercentage30IsShow = false;
                bateryPercentage20IsShow = false;
                bateryPercentage10IsShow = false;
                return;
            }

            // Bands are half-open: 10% falls in the 20% band and 9% in the 10% band.
            if (args.RemainingChargePercent < 10)
            {
                if (!bateryPercentage10IsShow)
                {
                    // The notification id is the low 32 bits of the current tick count, so it
                    // differs between calls.
                    NotificationHelper.SendNotification(context, $"Battery level {args.RemainingChargePercent}%. Please connect charger.", "Battery Warning", "Battery Warning", true, false, (int)DateTime.Now.Ticks, Resource.Drawable.Icon);
                    bateryPercentage10IsShow = true;
                }
            }
            else if (args.RemainingChargePercent < 20)
            {
                if (!bateryPercentage20IsShow)
                {
                    NotificationHelper.SendNotification(context, $"Battery level dropped to {args.RemainingChargePercent}%.", "Battery Warning", "Battery Warning", true, false, (int)DateTime.Now.Ticks, Resource.Drawable.Icon);
                    bateryPercentage20IsShow = true;
                }
            }
            else if (args.RemainingChargePercent < 30)
            {
                if (!bateryPercentage30IsShow)
                {
                    NotificationHelper.SendNotification(context, $"Battery level dropped to {args.RemainingChargePercent}%.", "Battery Warning", "Battery Warning", true, false, (int)DateTime.Now.Ticks, Resource.Drawable.Icon);
                    bateryPercentage30IsShow = true;
                }
            }
            else if (args.RemainingChargePercent < 50)
            {
                if (!bateryPercentage50IsShow)
                {
                    NotificationHelper.SendNotification(context, $"Battery level {args.RemainingChargePercent}%.", "Battery Warning", "Battery Warning", true, false, (int)DateTime.Now.Ticks, Resource.Drawable.Icon);
                    bateryPercentage50IsShow = true;
                }
            }
        }
    }
}
