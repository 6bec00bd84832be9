/*
 * One battery reading as raised by IBattery.BatteryChanged: charge percent and charging state.
 */
using System;

namespace DrabeLix.Plugins.Battery.Abstraction
{
    public class BatteryChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Charge left, 0 to 100.
        /// </summary>
        public int RemainingChargePercent { get; set; }

        public BatteryStatus Status { get; set; }
    }
}
