/*
 * Holds the list of beacon regions for a find operation and copies it through the Cloneable base,
 * where Clone calls CreateInstance and then AssignTo. The Regions setter rejects null with
 * ArgumentException, but the parameterless constructor leaves the field null.
 */
using System;
using System.Collections.Generic;

namespace CytaNo.Components.Beacon
{
    public class BeaconFindParameters : Cloneable<BeaconFindParameters>
    {
        private List<IBeaconRegion> regions;

        public BeaconFindParameters() { }

        public BeaconFindParameters(List<IBeaconRegion> regions)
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

        public override void AssignTo(BeaconFindParameters instance)
        {
            base.AssignTo(instance);
            // Copies the list reference, not its items, so a clone and its source share one list;
            // writing the field directly also lets a null list through.
            instance.regions = this.regions;
        }

        protected override BeaconFindParameters CreateInstance()
        {
            return new BeaconFindParameters();
        }
        #endregion Cloneable members

        #region privates

        private void ValidateDevices(List<IBeaconRegion> regions)
        {
            if (regions == null)
            {
                throw new System.ArgumentException("Regions must be present.");
            }
        }

        #endregion privates
    }
}
