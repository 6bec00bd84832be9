/*
 * Flags for how an asset changed. The seven bits combine, so Inventoried plus UpdatedEpc is 3. The
 * aliases reuse the same bits, so several names can stand for one value.
 */
using System;

namespace DrabeLix.Common.Entities.Assets
{
  [Flags]
  public enum AssetModificationType
  {
    None           = 0,
    Inventoried    = 1 << 0,
    UpdatedEpc     = 1 << 1,
    UpdatedUpc     = 1 << 2,
    UpdatedFields  = 1 << 3,
    New            = 1 << 4,
    UpdatedBeaconID = 1 << 5,
    /// <summary>
    /// This is the highest bit, 64, so all flags together give 127.
    /// </summary>
    UpdatedParentChild = 1 << 6,
    // The names the core uses for the same values.
    Upc = UpdatedUpc,
    UPCChanged = UpdatedUpc,
    Epc = UpdatedEpc,
    EPCChanged = UpdatedEpc,
    BeaconID = UpdatedBeaconID,
    BeaconId = UpdatedBeaconID,
    BeaconIDChanged = UpdatedBeaconID,
    Beacon = UpdatedBeaconID,
    InventoryTimeChanged = Inventoried,
    AssetLocation = Inventoried,
    Operation = Inventoried,
    Created = New,
    Name = UpdatedFields,
    Asset = Inventoried,
    Association = UpdatedFields,
    AssociationOwner = UpdatedFields,
    AssetSys = UpdatedFields,
  }
}
