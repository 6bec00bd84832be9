namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The answer to SaveUserSettingsRequest.
    /// </summary>
    public class SaveUserSettingsResult : ReplicationResult
    {

    }
}
