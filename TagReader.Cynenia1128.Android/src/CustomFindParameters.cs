using System;
using CytaNo.Components.TagReader;

namespace TagReader.Cynenia1128.Android
{
    /// <summary>
    /// Custom find parameters.
    /// </summary>
    public class CustomFindParameters : FindParameters
    {
        private CustomRfidParameters customRfidParameters;

        public CustomFindParameters()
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

        #region Cloneable

        public override void AssignTo(FindParameters parameters)
        {
            base.AssignTo(parameters);
            // The cast throws InvalidCastException if the target is not a CustomFindParameters, so
            // this only copies onto instances of this class.
            CustomFindParameters instance = (CustomFindParameters)parameters;
            // This copies the reference, not a clone, so the source and the copy share one
            // CustomRfidParameters object and a change made through either shows in both.
            instance.customRfidParameters = this.customRfidParameters;
        }

        protected override FindParameters CreateInstance()
        {
            return new CustomFindParameters();
        }
        #endregion
    }
}
