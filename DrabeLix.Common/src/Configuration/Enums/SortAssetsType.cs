namespace DrabeLix.Common.Configuration.Enums
{
  /// <summary>
  /// Starts at 1, so InventoryDate is 2 and a default of 0 matches no member.
  /// </summary>
  public enum SortAssetsType
  {
    InventoryStatus = 1,
    InventoryDate,
    // The names the core uses for the same values.
    InvertedByInventoryStatus = InventoryStatus,
    ByInventoryDate = InventoryDate,
  }
}
