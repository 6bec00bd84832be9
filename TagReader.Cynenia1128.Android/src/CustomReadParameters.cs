using System;
using CytaNo.Components.TagReader;

namespace TagReader.Cynenia1128.Android
{
    /// <summary>
    /// Custom read parameters.
    /// </summary>
    public class CustomReadParameters : ReadParameters
    {
        private CustomRfidParameters customRfidParameters;
        public CustomReadParameters()
            : base()
        {
            this.customRfidParameters = new CustomRfidParameters();
        }

        public CustomRfidParameters CustomRfidParameters
        {
            get { return this.customRfidParameters; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                this.customRfidParameters = value;
            }
        }

        #region Cloneable members

        public override void AssignTo(ReadParameters parameters)
        {
            base.AssignTo(parameters);
            // The cast throws InvalidCastException if the target is not a CustomReadParameters, so
            // this only copies onto instances of this class.
            CustomReadParameters instance = (CustomReadParameters)parameters;
            // This copies the reference, not a clone, so the source and the copy share one
            // CustomRfidParameters object and a change made through either shows in both.
            instance.customRfidParameters = this.customRfidParameters;
        }

        protected override ReadParameters CreateInstance()
        {
            return new CustomReadParameters();
        }
        #endregion
    }
}
