namespace DrabeLix.Common.Entities.Enums
{
  /// <summary>
  /// LeafLevel is 0, the default value.
  /// </summary>
  public enum InventoryLevel
  {
    LeafLevel = 0,
    HigherLevel = 1,
  }
}
