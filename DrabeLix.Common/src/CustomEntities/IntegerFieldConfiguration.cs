/*
 * Integer field whose default is parsed from the DefaultValue text, with a zero default for the
 * asset class column when no default is set.
 */
using System;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.CustomEntities
{
    public class IntegerFieldConfiguration: DynamicFieldConfiguration
    {
        public IntegerFieldConfiguration(): base(CompactPropertyType.Integer)
        {
            
        }

        protected override object OnGetDefaultValue()
        {
            //AssetClassId should default the value to 0 for HandHeld device
            if (this.Column.ToUpper() == "assetclassid".ToUpper() && string.IsNullOrEmpty(DefaultValue))
            {
                return 0;
            }

            if (string.IsNullOrEmpty(this.DefaultValue))
            {
                return null;
            }
            int defaultValue;
            // A non-numeric default such as "abc" leaves the out value at 0, so 0 is returned
            // rather than null.
            int.TryParse(this.DefaultValue, out defaultValue);
            return defaultValue;
        }
    }
}
