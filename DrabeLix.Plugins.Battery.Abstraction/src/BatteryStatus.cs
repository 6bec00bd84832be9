/*
 * Platform-neutral charging state; Unknown, the first member, is the default value.
 */
namespace DrabeLix.Plugins.Battery.Abstraction
{
    public enum BatteryStatus
    {
        Unknown,
        Charging,
        Discharging,
        NotCharging,
        Full
    }
}
