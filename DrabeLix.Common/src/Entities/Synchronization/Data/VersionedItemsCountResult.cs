namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The number of the items of a version.
    /// </summary>
    public class VersionedItemsCountResult : ReplicationResult
    {

    }
}
