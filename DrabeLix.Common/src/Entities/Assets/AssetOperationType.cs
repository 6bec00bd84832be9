using System;

namespace DrabeLix.Common.Entities.Assets
{
  /// <summary>
  /// Stored as short, so at most 16 flags fit. Six bits are used.
  /// </summary>
  [Flags]
  public enum AssetOperationType : short
  {
    None = 0,
    Edit = 1 << 0,
    Inventory = 1 << 1,
    SpotInventory = 1 << 2,
    StandardAssociation = 1 << 3,
    QuickAssociation = 1 << 4,
    ParentChildAssociation = 1 << 5,
    // The names the core uses for the same values.
    Association = StandardAssociation,
    AssetAssociation = StandardAssociation,
    AssociateAssetToLocation = Edit,
  }
}
