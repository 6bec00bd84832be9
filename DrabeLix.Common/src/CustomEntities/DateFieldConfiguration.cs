/*
 * Configures a dynamic field of the Date compact type. Values are shown in the current culture's
 * short date pattern. The default text is parsed with the invariant culture and gives null when
 * empty.
 */
using System;
using System.Globalization;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.CustomEntities
{
    public class DateFieldConfiguration : DynamicFieldConfiguration
    {
        public DateFieldConfiguration()
            : base(CompactPropertyType.Date)
        {
        }

        public override string ConvertValueToString(object value)
        {
            if (value == null) return string.Empty;

            // The cast throws if a non-null value is not a boxed DateTime.
            var date = (DateTime)value;
            return date.ToString("d");
        }

        protected override object OnGetDefaultValue()
        {
            if (string.IsNullOrEmpty(this.DefaultValue))
                return null;

            DateTime date;
            // A non-empty default that fails to parse leaves date at DateTime.MinValue, which is
            // returned instead of null.
            DateTime.TryParse(this.DefaultValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
            return date;
        }
    }
}
