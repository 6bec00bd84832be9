/*
 * Time field definition whose defaults are stored as UTC and whose values are shown as local short
 * times.
 */
using System;
using System.Globalization;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.CustomEntities
{
    public class TimeFieldConfiguration : DynamicFieldConfiguration
    {
        public TimeFieldConfiguration()
            : base(CompactPropertyType.Time)
        {
            
        }

        public override string ConvertValueToString(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            // A value that is not a DateTime throws on this cast. "t" is the current culture's
            // short time pattern.
            DateTime date = (DateTime)value;
            date = date.ToLocalTime();
            return date.ToString("t");
        }

        protected override object OnGetDefaultValue()
        {
            if (string.IsNullOrEmpty(this.DefaultValue))
            {
                return null;
            }
            DateTime defaultValue;
            // Parsing uses the invariant culture, and on failure the value is DateTime.MinValue. A
            // parsed value without an offset is treated as local time by ToUniversalTime.
            DateTime.TryParse(this.DefaultValue, CultureInfo.InvariantCulture,
                 DateTimeStyles.None, out defaultValue);
            return defaultValue.ToUniversalTime();
        }
    }
}
