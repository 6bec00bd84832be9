/*
 * Event data for TagsRead and RegionEntered, holding a list of beacons.
 */
using System;
using System.Collections.Generic;

namespace CytaNo.Components.Beacon
{
    public class BeaconReadEventArgs : EventArgs
    {
        public BeaconReadEventArgs(List<IBeaconDevice> beacons)
        {
            // Only null is refused; an empty list is accepted and stored by reference.
            if(beacons == null)
            {
                throw new ArgumentNullException("beacons");
            }

            this.BeaconDevices = beacons;
        }

        public List<IBeaconDevice> BeaconDevices { get; private set; }
    }
}
