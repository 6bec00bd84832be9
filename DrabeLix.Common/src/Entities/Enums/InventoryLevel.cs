namespace DrabeLix.Common.Entities.Enums
{
  /// <summary>
  /// LeafLevel is 0, the default value.
  /// </summary>
  public enum InventoryLevel
  {
    LeafLevel = 0,
    HigherLevel = 1,
    // The names the core uses for the same values.
    Leaf = LeafLevel,
    Site = HigherLevel,
  }
}
