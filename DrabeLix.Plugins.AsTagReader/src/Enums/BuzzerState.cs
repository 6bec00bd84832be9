/*
 * Buzzer levels; Off is zero, so a default value is silent.
 */
namespace DrabeLix.Plugins.AsTagReader.Enums
{
    public enum BuzzerState
    {
        Off = 0,
        Low,
        High
    }
}
