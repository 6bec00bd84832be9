using System;

namespace DrabeLix.Plugins.Battery.Abstraction
{
    /// <summary>
    /// The device's battery: BatteryChanged is raised when its charge or state changes.
    /// </summary>
    public interface IBattery
    {
        event Action<BatteryChangedEventArgs> BatteryChanged;
    }
}
