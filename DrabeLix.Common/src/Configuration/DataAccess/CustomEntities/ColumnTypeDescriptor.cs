/*
 * Mutable pair of a base type name and a length that ColumnTypeFactory turns into a column type
 * string; the one-argument constructor sets Length to 0, and only the string resolver uses Length.
 */
namespace DrabeLix.Common.Configuration.DataAccess.CustomEntities
{
  public class ColumnTypeDescriptor
  {
    private string baseType;
    private int length;

    public ColumnTypeDescriptor(string baseType, int length)
    {
      this.baseType = baseType;
      this.length = length;
    }

    public ColumnTypeDescriptor(string baseType) : this(baseType, 0)
    {
    }

    public string BaseType
    {
      get { return baseType; }
      set { baseType = value; }
    }

    public int Length
    {
      get { return length; }
      set { length = value; }
    }
  }
}
