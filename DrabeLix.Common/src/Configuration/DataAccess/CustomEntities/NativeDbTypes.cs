/*
 * Base type names used in column descriptors; ColumnTypeFactory uppercases them, so their casing
 * affects neither lookup nor the emitted type.
 */
using System;

namespace DrabeLix.Common.Configuration.DataAccess.CustomEntities
{
  public class NativeDbTypes
  {
    public const string IntegerType = "Int";
    public const string DateTimeType = "DateTime";
    public const string StringType = "NVarchar";
    public const string DecimalType = "Money";
    public const string NumericType = "Numeric";
    public const string TimeStampType = "TimeStamp";
    public const string BitType = "Bit";

    public const string TinyIntType = "TinyInt";

    public const string VarBinaryType = "VARBINARY";
  }
}
