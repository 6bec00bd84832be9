namespace DrabeLix.Common.Entities.Synchronization.Filters
{
  /// <summary>
  /// Decides whether a single item passes the filter.
  /// </summary>
  public interface IItemsFilter<Item>
  {
    /// <summary>
    /// Check if item is inluded 
    /// </summary>
    bool IsIncluded(Item item);
  }
}
