namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// One page of the items of a version.
    /// </summary>
    public class VersionedItemsRequest
    {

    }
}
