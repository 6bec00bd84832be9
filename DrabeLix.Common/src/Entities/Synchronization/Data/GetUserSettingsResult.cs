using DrabeLix.Common.Entities.Settings;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The settings saved on the server for the user.
    /// </summary>
    public class GetUserSettingsResult : ReplicationResult
    {
        public DrabeLixUserSettings UserSettings { get; set; }
    }
}
