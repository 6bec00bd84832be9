using System.Collections.Generic;
using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Common.Entities.Assets.Data
{
    /// <summary>
    /// The class to sent result of the association to client
    /// </summary>
    public class AssociationResult
    {
        /// <summary>
        /// Ids of the assets that the association affected.
        /// </summary>
        public List<AssetId> AssetIDs { get; set; }

        public string Message { get; set; }

        public bool Success { get; set; }
    }
}
