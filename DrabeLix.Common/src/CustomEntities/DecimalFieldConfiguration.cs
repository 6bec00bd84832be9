/*
 * Configures a dynamic field of the Decimal compact type. It formats values for display and turns
 * the stored default text into a decimal, giving null when the default is empty.
 */
using System;
using System.Globalization;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.CustomEntities
{
    public class DecimalFieldConfiguration : DynamicFieldConfiguration
    {    
        public DecimalFieldConfiguration()
            : base(CompactPropertyType.Decimal)
        {
        }

        public override string ConvertValueToString(object value)
        {
			// The two GPS coordinate columns use "G" to keep every significant digit, so 47.123456
			// stays 47.123456. Other columns use "N2", which rounds to two places with group
			// separators: 1234.5 becomes 1,234.50 in en-US.
			var format = this.Column == DrabeLix.Common.Entities.Assets.Asset.VatGpsLatitudeFieldName || this.Column == DrabeLix.Common.Entities.Assets.Asset.VatGpsLongitudeFieldName ? "G" : "N2";
            // Convert.ToDecimal turns null into 0, so a missing value shows as 0.00 in most
            // columns.
            return Convert.ToDecimal(value).ToString(format, CultureInfo.CurrentCulture);
        }

        protected override object OnGetDefaultValue()
        {
            if (string.IsNullOrEmpty(this.DefaultValue))
                return null;

            decimal value;
            // This TryParse uses the current culture, unlike the invariant culture in the date
            // configurations. A default that fails to parse gives 0.
            decimal.TryParse(this.DefaultValue, out value);
			return value;
        }
    }
}
