using System.Collections.Generic;

namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// The asset lists the user can synchronise.
    /// </summary>
    public class AssetListsResult : ReplicationResult
    {
        public List<AssetList> AssetLists { get; set; }
    }
}
