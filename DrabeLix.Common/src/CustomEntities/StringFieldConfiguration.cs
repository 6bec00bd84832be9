/*
 * String field definition that adds a length, which takes part in equality and hashing. Its
 * default is its DefaultValue text.
 */
using System;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.CustomEntities
{
    public class StringFieldConfiguration:DynamicFieldConfiguration
    {
        private int length;
        public StringFieldConfiguration(int length):base(CompactPropertyType.String)
        {
            this.length = length;
        }

        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            StringFieldConfiguration stringFieldConfiguration = obj as StringFieldConfiguration;
            if(stringFieldConfiguration == null)
            {
                return false;
            }
            if (!base.Equals(obj))
            {
                return false;
            }
            return this.length == stringFieldConfiguration.length;
        }

        public override int GetHashCode()
        {
            // Length is weighted by 29 and added to the base hash, so a length of 50 adds 1450.
            return base.GetHashCode() + 29 * length;
        }

        protected override object OnGetDefaultValue()
        {
            // A null DefaultValue becomes an empty string, so string fields never default to null.
            return this.DefaultValue ?? string.Empty;
        }
    }
}
