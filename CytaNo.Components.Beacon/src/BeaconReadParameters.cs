/*
 * Holds the beacon regions for a read operation, with the same rules as BeaconFindParameters:
 * Clone runs CreateInstance and then AssignTo, and the Regions setter refuses null.
 */
using System;
using System.Collections.Generic;

namespace CytaNo.Components.Beacon
{
    public class BeaconReadParameters : Cloneable<BeaconReadParameters>
    {
        private List<IBeaconRegion> regions;

        /// <summary>
        /// Leaves regions null, since only the setter validates.
        /// </summary>
        public BeaconReadParameters() { }

        public BeaconReadParameters(List<IBeaconRegion> regions)
        {
            this.Regions = regions;
        }

        public List<IBeaconRegion> Regions
        {
            get
            {
                return this.regions;
            }
            set
            {
                this.ValidateDevices(value);
                this.regions = value;
            }
        }

        #region Cloneable members

        public override void AssignTo(BeaconReadParameters instance)
        {
            base.AssignTo(instance);
            // The copy shares this same list instance, so adding a region to either one changes
            // both.
            instance.regions = this.regions;
        }

        protected override BeaconReadParameters CreateInstance()
        {
            return new BeaconReadParameters();
        }
        #endregion Cloneable members

        #region privates

        private void ValidateDevices(List<IBeaconRegion> regions)
        {
            if(regions == null)
            {
                throw new ArgumentException("Regions must be present.");
            }
        }

        #endregion privates
    }
}
