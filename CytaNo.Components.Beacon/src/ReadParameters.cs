/*
 * Wraps a BeaconReadParameters for IBeaconReader.InitializeForRead, with clone behavior like
 * FindParameters.
 */
using System;

namespace CytaNo.Components.Beacon
{
    public class ReadParameters : Cloneable<ReadParameters>
    {
        /// <summary>
        /// Static, so one flag is shared by every instance and is neither copied nor changed by
        /// Clone.
        /// </summary>
        public static bool BackgroundModeEnabled { get; set; }

        private BeaconReadParameters beaconReadParameters;

        public ReadParameters()
        {
            this.beaconReadParameters = new BeaconReadParameters();
        }

        public BeaconReadParameters BeaconReadParameters
        {
            get
            {
                return this.beaconReadParameters;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                this.beaconReadParameters = value;
            }
        }

        #region Cloneable members

        public override void AssignTo(ReadParameters parameters)
        {
            // Gives the target its own nested BeaconReadParameters, though the regions list inside
            // is still shared with the source.
            parameters.beaconReadParameters = this.beaconReadParameters.Clone();
        }

        protected override ReadParameters CreateInstance()
        {
            return new ReadParameters();
        }
        #endregion Cloneable members
    }
}
