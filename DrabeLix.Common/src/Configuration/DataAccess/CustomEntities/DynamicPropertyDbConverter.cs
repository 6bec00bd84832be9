/*
 * Moves dynamic field values between database rows and a DynamicObject's Fields list, position by
 * position in the order of the configuration's Fields. FillProperties reads a row dictionary keyed
 * by column name and converts each value to its field type, substituting defaults for nulls.
 * AddParameters goes the other way, binding each value to its field's parameter name on a SQLite
 * command. Both rely on obj.Fields and configuration.Fields lining up by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.Entities;

using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Log;

namespace DrabeLix.Common.Configuration.DataAccess.CustomEntities
{
  public static class DynamicPropertyDbConverter
  {
    private static readonly ILog Log = LogManager.GetLogger(typeof(DynamicPropertyDbConverter));

    public static void FillProperties(DynamicEntityConfiguration configuration, Dictionary<string, object> row,
                                      DynamicObject obj)
    {
      IList<DynamicFieldConfiguration> fieldsConfigurations = configuration.Fields;
      object[] fields = new object[fieldsConfigurations.Count];
      // A column missing from the row leaves its slot null and logs a warning, so Fields still
      // holds one entry per configured field.
      for (int i = 0; i < fieldsConfigurations.Count; i++)
      {
        DynamicFieldConfiguration fieldConfiguration = fieldsConfigurations[i];
        if (row.ContainsKey(fieldConfiguration.Column))
        {
          fields[i] = ConvertDbValueToField(fieldConfiguration, row[fieldConfiguration.Column]);
        }
        else
        {
          Log.Warn(string.Format("!!!!!!!!!!!!! Column:{0} was not found in Asset Configuration", fieldConfiguration.Column));
        }
      }

      obj.Fields = fields.ToList();
    }

    public static void AddParameters(DynamicEntityConfiguration configuration, ISQLiteCommand sqlCommand, DynamicObject obj)
    {
      IList<DynamicFieldConfiguration> fieldsConfigurations = configuration.Fields;
      List<object> fields = obj.Fields;
      // Reads fields[i] for each configured field, so Fields must hold at least as many items as
      // the configuration, or the indexer throws.
      for (int i = 0; i < fieldsConfigurations.Count; i++)
      {
        DynamicFieldConfiguration fieldConfiguration = fieldsConfigurations[i];
        // These four columns are skipped by exact name; the Assets schema list also leaves out the
        // last three.
        if (fieldConfiguration.Column == "Department" || fieldConfiguration.Column == "InspectionDate" || fieldConfiguration.Column == "Inspector" || fieldConfiguration.Column == "GpsDeviceID")
        {
          continue;
        }
        sqlCommand.Bind(fieldConfiguration.ParameterName, fields[i] ?? null);
      }
    }

    private static object ConvertDbValueToField(DynamicFieldConfiguration fieldConfiguration, object value)
    {
      switch (fieldConfiguration.Type)
      {
        case CompactPropertyType.DateTime:
        case CompactPropertyType.Date:
        case CompactPropertyType.Time:
          {
            // The Date kinds need a boxed DateTime or null; any other boxed type throws
            // InvalidCastException.
            return value == null ? null : (DateTime?)value;
          }
        case CompactPropertyType.Decimal:
          {
            // Unboxing needs a boxed decimal exactly: a boxed double, for example, throws, while
            // null reads as 0.
            return value == null ? decimal.Zero : (decimal)value;
          }
        case CompactPropertyType.List:
        case CompactPropertyType.Integer:
          {
            // Convert.ToInt32 accepts any convertible number, so a boxed long 5 becomes 5; values
            // outside the Int32 range throw OverflowException, and null reads as 0.
            return value == null ? 0 : Convert.ToInt32(value);
          }
        case CompactPropertyType.String:
          {
            // Strings and booleans pass through without a cast, with "" and false standing in for
            // null.
            return value ?? string.Empty;
          }
        case CompactPropertyType.Boolean:
          {
            return value ?? false;
          }
        default:
          {
            throw new Exception(string.Format("Can not convert value of field {0}. Type {1} is not supported.",
                                              fieldConfiguration.Column, fieldConfiguration.Type));
          }
      }
    }
  }
}
