/*
 * Configures a dynamic field of the Boolean compact type. An instance equals only another
 * BooleanFieldConfiguration whose base state also matches, and its stored default text is read as
 * a bool.
 */
using System;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.CustomEntities
{
    public class BooleanFieldConfiguration : DynamicFieldConfiguration
    {
        public BooleanFieldConfiguration()
            : base(CompactPropertyType.Boolean)
        {
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (!(obj is BooleanFieldConfiguration))
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        protected override object OnGetDefaultValue()
        {
            bool result;
            // If DefaultValue is null, empty or anything other than "true" or "false" (any case),
            // TryParse fails and leaves result false, so a bad default reads as false instead of
            // throwing.
            bool.TryParse(DefaultValue, out result);

            return result;
        }
    }
}
