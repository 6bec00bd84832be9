/*
 * Location-specific entity configuration that adds three named field definitions (Upc, Epc and
 * VatBeaconID) to the inherited field list. It also holds an ordered list of location levels and a
 * flag for whether assets may sit at any level. The deepest level is read from the end of the
 * list, and IsLastLevel compares level numbers rather than positions. Equality and hashing extend
 * the base comparison of the field list with these members.
 */
using System;
using DrabeLix.Common.Utils;

namespace DrabeLix.Common.CustomEntities.Location
{
    public class DynamicLocationConfiguration:DynamicEntityConfiguration
    {
        /// <summary>
        /// Number given to the top location level; levels are matched by their Level value, not by
        /// their list position.
        /// </summary>
        public const int FirstLevel = 1;

        private DynamicFieldConfiguration upc;
        private DynamicFieldConfiguration epc;
        private DynamicFieldConfiguration vatBeaconID;
        private EList<LocationLevelConfiguration> levels = new EList<LocationLevelConfiguration>();

        public DynamicFieldConfiguration Upc
        {
            get { return upc; }
            set { upc = value; }
        }

        public DynamicFieldConfiguration Epc
        {
            get { return epc; }
            set { epc = value; }
        }

        public DynamicFieldConfiguration VatBeaconID
        {
            get { return vatBeaconID; }
            set { vatBeaconID = value; }
        }

        public EList<LocationLevelConfiguration> Levels
        {
            get { return levels; }
            set { levels = value; }
        }

        public LocationLevelConfiguration LastLevelInfo
        {
            get
            {
                // Takes the final entry as the deepest level, so Levels must be non-empty and
                // ordered from top to bottom.
                return levels[levels.Count - 1];
            }
        }

        public bool AssetsInAnyLocationLevelAllowed { get; set; }

        /// <summary>
        /// This typed overload compares the same members as the object overload and returns false
        /// for a null argument.
        /// </summary>
        public bool Equals(DynamicLocationConfiguration dynamicLocationConfiguration)
        {
            if (ReferenceEquals(dynamicLocationConfiguration, null))
            {
                return false;
            }
            // The cast to object routes through the base object overload, which compares the
            // inherited field list.
            if (!base.Equals((object)dynamicLocationConfiguration))
            {
                return false;
            }
            if (!Object.Equals(this.upc, dynamicLocationConfiguration.upc))
            {
                return false;
            }
            if (!Object.Equals(this.epc, dynamicLocationConfiguration.epc))
            {
                return false;
            }
            if (!Object.Equals(this.vatBeaconID, dynamicLocationConfiguration.vatBeaconID))
            {
                return false;
            }
            if (!Object.Equals(this.AssetsInAnyLocationLevelAllowed, dynamicLocationConfiguration.AssetsInAnyLocationLevelAllowed))
            {
                return false;
            }
            if (!Object.Equals(this.levels, dynamicLocationConfiguration.levels))
            {
                return false;
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            DynamicLocationConfiguration dynamicLocationConfiguration = obj as DynamicLocationConfiguration;
            if (dynamicLocationConfiguration == null)
            {
                return false;
            }
            // Once the type check passes, base.Equals compares the inherited Fields lists before
            // the location-specific members are checked.
            if (!base.Equals(obj))
            {
                return false;
            }
            if (!Object.Equals(this.upc, dynamicLocationConfiguration.upc))
            {
                return false;
            }
            if (!Object.Equals(this.epc, dynamicLocationConfiguration.epc))
            {
                return false;
            }
            if (!Object.Equals(this.vatBeaconID, dynamicLocationConfiguration.vatBeaconID))
            {
                return false;
            }
            if (!Object.Equals(this.AssetsInAnyLocationLevelAllowed, dynamicLocationConfiguration.AssetsInAnyLocationLevelAllowed))
            {
                return false;
            }
            if (!Object.Equals(this.Levels, dynamicLocationConfiguration.Levels))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Extends the base field-list hash with the three named fields and the levels,
            // multiplying by 29 at each step. AssetsInAnyLocationLevelAllowed is left out, which
            // still keeps equal objects at equal hashes.
            int result = base.GetHashCode();
            result = 29 * result + (upc != null ? upc.GetHashCode() : 0);
            result = 29 * result + (epc != null ? epc.GetHashCode() : 0);
            result = 29 * result + (vatBeaconID != null ? vatBeaconID.GetHashCode() : 0);
            result = 29 * result + (levels != null ? levels.GetHashCode() : 0);
            return result;
        }

        public bool IsLastLevel(int level)
        {
            // Matches by level number: with levels numbered 1, 2 and 3 in order, IsLastLevel(3) is
            // true and IsLastLevel(2) is false.
            return this.LastLevelInfo.Level == level;
        }
    }
}
