/*
 * Vibrator switch; the zero default value means Off.
 */
namespace DrabeLix.Plugins.AsTagReader.Enums
{
    public enum VibratorState
    {
        Off = 0,
        On
    }
}
