/*
 * Turns a dynamic field configuration into a ColumnTypeDescriptor by dispatching on the field's
 * CompactPropertyType through a static table of provider methods. Most providers ignore the field
 * and return a fixed base type. The string provider also copies the field's length, and the
 * decimal provider chooses by column name. The resulting descriptor goes on to ColumnTypeFactory
 * to produce the SQL type string.
 */
using System;
using System.Collections.Generic;

using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.Configuration.DataAccess.CustomEntities
{
  public class ColumnTypeDescriptorFactory
  {
    private delegate ColumnTypeDescriptor ColumnTypeDescriptorProvider(DynamicFieldConfiguration fieldConfiguration);

    /// <summary>
    /// The static constructor fills this once, with an entry for each of the eight
    /// CompactPropertyType members; Date and Time share the DateTime provider.
    /// </summary>
    private static readonly Dictionary<CompactPropertyType, ColumnTypeDescriptorProvider> Associations = new Dictionary<CompactPropertyType, ColumnTypeDescriptorProvider>();

    static ColumnTypeDescriptorFactory()
    {
      Associations[CompactPropertyType.Integer] = IntegerColumnTypeDescriptorProvider;
      Associations[CompactPropertyType.String] = StringColumnTypeDescriptorProvider;
      Associations[CompactPropertyType.DateTime] = DateTimeColumnTypeDescriptorProvider;
      Associations[CompactPropertyType.Date] = DateTimeColumnTypeDescriptorProvider;
      Associations[CompactPropertyType.Time] = DateTimeColumnTypeDescriptorProvider;
      Associations[CompactPropertyType.Decimal] = DecimalColumnTypeDescriptorProvider;
      Associations[CompactPropertyType.Boolean] = BooleanColumnTypeDescriptorProvider;
      Associations[CompactPropertyType.List] = ListColumnTypeDescriptorProvider;
    }

    public static ColumnTypeDescriptor GetColumnTypeDescriptor(DynamicFieldConfiguration fieldConfiguration)
    {
      // A Type value with no entry, such as an integer outside 0 to 7 cast to CompactPropertyType,
      // throws KeyNotFoundException.
      return Associations[fieldConfiguration.Type](fieldConfiguration);
    }

    private static ColumnTypeDescriptor IntegerColumnTypeDescriptorProvider(DynamicFieldConfiguration fieldConfiguration)
    {
      return new ColumnTypeDescriptor(NativeDbTypes.IntegerType);
    }

    private static ColumnTypeDescriptor StringColumnTypeDescriptorProvider(DynamicFieldConfiguration fieldConfiguration)
    {
      // Throws InvalidCastException if a String field is not a StringFieldConfiguration; a length
      // of 40 ends up as "NVARCHAR(40)".
      return new ColumnTypeDescriptor(NativeDbTypes.StringType, ((StringFieldConfiguration)fieldConfiguration).Length);
    }

    private static ColumnTypeDescriptor DateTimeColumnTypeDescriptorProvider(DynamicFieldConfiguration fieldConfiguration)
    {
      return new ColumnTypeDescriptor(NativeDbTypes.DateTimeType);
    }

    private static ColumnTypeDescriptor DecimalColumnTypeDescriptorProvider(DynamicFieldConfiguration fieldConfiguration)
    {
      // Only these four exact, case-sensitive names map to "Numeric"; every other Decimal field
      // maps to "Money".
      if (fieldConfiguration.Column == "VatGpsLatitude" || fieldConfiguration.Column == "VatGpsLongitude" || fieldConfiguration.Column == "VatLocationGpsLatitude" || fieldConfiguration.Column == "VatLocationGpsLongitude")
      {
        return new ColumnTypeDescriptor(NativeDbTypes.NumericType);
      }
      else
      {
        return new ColumnTypeDescriptor(NativeDbTypes.DecimalType);
      }      
    }

    private static ColumnTypeDescriptor ListColumnTypeDescriptorProvider(DynamicFieldConfiguration fieldConfiguration)
    {
      // List fields are stored as Int, and DynamicPropertyDbConverter reads them back with
      // Convert.ToInt32.
      return new ColumnTypeDescriptor(NativeDbTypes.IntegerType);
    }

    private static ColumnTypeDescriptor BooleanColumnTypeDescriptorProvider(DynamicFieldConfiguration fieldConfiguration)
    {
      return new ColumnTypeDescriptor(NativeDbTypes.BitType);
    }
  }
}
