/*
 * Registers itself with the application context for Android's battery-changed broadcast. Each
 * broadcast is turned into a BatteryChangedEventArgs, scaling the raw level to a percent and
 * mapping Android's status onto the plug-in's enum, and then raised as BatteryChanged.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using DrabeLix.Plugins.Battery.Abstraction;
using BatteryStatus = DrabeLix.Plugins.Battery.Abstraction.BatteryStatus;

namespace DrabeLix.Plugins.Battery.Droid
{
    /// <summary>
    /// Reports each ACTION_BATTERY_CHANGED broadcast as charge percent and status.
    /// </summary>
    public class Battery : BroadcastReceiver, IBattery
    {
        public Battery()
        {
            Application.Context.RegisterReceiver(this, new IntentFilter(Intent.ActionBatteryChanged));
        }

        public event Action<BatteryChangedEventArgs> BatteryChanged;

        public override void OnReceive(Context context, Intent intent)
        {
            var level = intent.GetIntExtra(BatteryManager.ExtraLevel, -1);
            var scale = intent.GetIntExtra(BatteryManager.ExtraScale, -1);
            var args = new BatteryChangedEventArgs
            {
                RemainingChargePercent = level < 0 || scale <= 0 ? 0 : level * 100 / scale,
                Status = ToStatus((Android.OS.BatteryStatus)intent.GetIntExtra(BatteryManager.ExtraStatus, (int)Android.OS.BatteryStatus.Unknown))
            };

            // With no subscriber the reading is dropped.
            BatteryChanged?.Invoke(args);
        }

        private static BatteryStatus ToStatus(Android.OS.BatteryStatus status)
        {
            switch (status)
            {
                case Android.OS.BatteryStatus.Charging:
                    return BatteryStatus.Charging;
                case Android.OS.BatteryStatus.Discharging:
                    return BatteryStatus.Discharging;
                case Android.OS.BatteryStatus.NotCharging:
                    return BatteryStatus.NotCharging;
                case Android.OS.BatteryStatus.Full:
                    return BatteryStatus.Full;
                // Any status not matched above, including Android's own Unknown, becomes Unknown.
                default:
                    return BatteryStatus.Unknown;
            }
        }
    }
}
