/*
 * Describes the state of an inventory run: the selected location and whether it is a leaf, the
 * start date, the level and mode, a map of leaf location IDs, and the assets waiting to be moved,
 * whose move is then approved or canceled.
 */
using System;
using System.Collections.Generic;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Utils;

namespace DrabeLix.Core.Interfaces
{
    public interface IInventoryData
    {
        bool IsLeafLocation { get; }
        Location SelectedLocation { get; }

        /// <summary>
        /// There are two unrelated mode types here: this one is nested in InventoryPaginationInfo,
        /// while InventoryMode below comes from the Enums namespace.
        /// </summary>
        InventoryPaginationInfo.InventoryMode CurrentInventoryMode { get; }

        DateTime InventoryStartDate { get; }
        InventoryLevel InventoryLevel { get; }
        InventoryMode InventoryMode { get; }

        Dictionary<int, int> LeafLocationIDs { get; }

        List<Asset> AssetsToMove { get; set; }

        void DoAssetsMovingApproved();

        void DoAssetsMovingCanceled();
    }
}
