/*
 * Field types that ColumnTypeDescriptorFactory and DynamicPropertyDbConverter dispatch on,
 * numbered 0 through 7.
 */
namespace DrabeLix.Common.Entities
{
  public enum CompactPropertyType
  {
    Integer,
    String,
    DateTime,
    Date,
    Time,
    Decimal,
    List,
    Boolean
  }
}
