namespace DrabeLix.Common.Entities.Enums
{
  /// <summary>
  /// Empty is 0, the default value.
  /// </summary>
  public enum InventoryMode
  {
    Empty = 0,
    InventoryMode = 1,
    FindMode = 2,
    // The names the core uses for the same values.
    Inventory = InventoryMode,
    InventoryScan = InventoryMode,
    OnlyInventory = InventoryMode,
    Located = InventoryMode,
    Find = FindMode,
  }
}
