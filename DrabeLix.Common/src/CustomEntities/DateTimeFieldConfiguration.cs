/*
 * Configures a dynamic field of the DateTime compact type. The default is turned into UTC, and
 * values are turned back into local time for display.
 */
using System;
using DrabeLix.Common.Entities;
using DrabeLix.Common.CustomEntities;
using System.Globalization;

namespace DrabeLix.Common.CustomEntities
{
    public class DateTimeFieldConfiguration : DynamicFieldConfiguration
    {
        public DateTimeFieldConfiguration()
            : base(CompactPropertyType.DateTime)
        {
        }

        public override string ConvertValueToString(object value)
        {
            if (value == null) return string.Empty;

            var date = (DateTime)value;
            // Values are treated as UTC and converted to local time, then shown with the "g" short
            // date and short time pattern.
            date = date.ToLocalTime();
            return date.ToString("g");
        }

        protected override object OnGetDefaultValue()
        {
            if (string.IsNullOrEmpty(this.DefaultValue))
                return null;

            DateTime date;
            DateTime.TryParse(this.DefaultValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
            // The parsed value has an unspecified kind, so ToUniversalTime treats it as local time
            // and shifts it by the local offset. A failed parse starts from DateTime.MinValue
            // before that conversion.
            return date.ToUniversalTime();
        }
    }
}
