/*
 * Converts a ColumnTypeDescriptor into the type string used in column definitions by looking up a
 * resolver under the uppercase form of the base type's name.
 */
using System;
using System.Collections.Generic;

namespace DrabeLix.Common.Configuration.DataAccess.CustomEntities
{
  public static class ColumnTypeFactory
  {
    private delegate string ColumnTypeResolve(ColumnTypeDescriptor typeDescriptor);

    /// <summary>
    /// Keys are uppercased NativeDbTypes names, and lookups are uppercased too, so "nvarchar" and
    /// "NVarchar" hit the same entry.
    /// </summary>
    private static readonly Dictionary<string, ColumnTypeResolve> Converters = new Dictionary<string, ColumnTypeResolve>();

    static ColumnTypeFactory()
    {
      Converters[NativeDbTypes.IntegerType.ToUpper()] = SimpleColumnTypeResolve;
      Converters[NativeDbTypes.DateTimeType.ToUpper()] = SimpleColumnTypeResolve;
      Converters[NativeDbTypes.TimeStampType.ToUpper()] = SimpleColumnTypeResolve;
      Converters[NativeDbTypes.DecimalType.ToUpper()] = SimpleColumnTypeResolve;
      Converters[NativeDbTypes.NumericType.ToUpper()] = SimpleColumnTypeResolve;
      Converters[NativeDbTypes.StringType.ToUpper()] = StringColumnTypeResolve;
      Converters[NativeDbTypes.TinyIntType.ToUpper()] = SimpleColumnTypeResolve;
      Converters[NativeDbTypes.BitType.ToUpper()] = SimpleColumnTypeResolve;
      Converters[NativeDbTypes.VarBinaryType.ToUpper()] = SimpleColumnTypeResolve;
    }

    public static string GetColumnType(ColumnTypeDescriptor typeDescriptor)
    {
      ColumnTypeResolve resolve;
      if (Converters.TryGetValue(typeDescriptor.BaseType.ToUpper(), out resolve))
      {
        return resolve(typeDescriptor);
      }
      // A base type outside the table, such as "Text", throws here; a null BaseType throws
      // earlier, on ToUpper.
      throw new Exception(string.Format("Column type '{0}' is not supported.", typeDescriptor.BaseType));
    }

    private static string SimpleColumnTypeResolve(ColumnTypeDescriptor typeDescriptor)
    {
      return typeDescriptor.BaseType.ToUpper();
    }

    private static string StringColumnTypeResolve(ColumnTypeDescriptor typeDescriptor)
    {
      // Only NVarchar takes this path: "NVarchar" with length 50 gives "NVARCHAR(50)".
      return string.Format("{0}({1})", typeDescriptor.BaseType.ToUpper(), typeDescriptor.Length);
    }
  }
}
