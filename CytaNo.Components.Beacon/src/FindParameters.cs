/*
 * Wraps a BeaconFindParameters for IBeaconReader.InitializeForFind and makes a deeper copy than
 * the inner type does.
 */
using System;

namespace CytaNo.Components.Beacon
{
    public class FindParameters : Cloneable<FindParameters>
    {
        private BeaconFindParameters findParameters;

        public FindParameters()
        {
            // Starts with an inner object whose regions list is still null, so this property
            // itself is never null.
            this.findParameters = new BeaconFindParameters();
        }

        public BeaconFindParameters BeaconFindParameters
        {
            get
            {
                return this.findParameters;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                this.findParameters = value;
            }
        }

        #region Cloneable members

        public override void AssignTo(FindParameters parameters)
        {
            base.AssignTo(parameters);
            // Clones the nested object, so the copy gets its own BeaconFindParameters, but that
            // clone still shares the regions list with the source.
            parameters.BeaconFindParameters = this.BeaconFindParameters.Clone();
        }

        #endregion Cloneable members

        protected override FindParameters CreateInstance()
        {
            return new FindParameters();
        }

    }
}
