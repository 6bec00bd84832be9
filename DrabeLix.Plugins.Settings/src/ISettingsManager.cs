namespace DrabeLix.Plugins.Settings
{
    /// <summary>
    /// The settings service the platform half registers (DrabeLix.Plugins.Settings.Droid).
    /// </summary>
    public interface ISettingsManager
    {
    }
}
