/*
 * Pairs a column name with a filter value, with no behavior.
 */
namespace DrabeLix.Common.Entities
{
  public class FilterItem
  {
    public string Column { get; set; }
    public string Value { get; set; }
  }
}
