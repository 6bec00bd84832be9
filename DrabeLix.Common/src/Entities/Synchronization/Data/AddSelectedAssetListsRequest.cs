namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The asset lists chosen for the session.
    /// </summary>
    public class AddSelectedAssetListsRequest : ReplicationRequest
    {
        public int[] AssetListsIDs { get; set; }
    }
}
