using DrabeLix.Common.Entities.Settings;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The settings to save on the server for the user.
    /// </summary>
    public class SaveUserSettingsRequest
    {
        public DrabeLixUserSettings UserSettings { get; set; }
    }
}
