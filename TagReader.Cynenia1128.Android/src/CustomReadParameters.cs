/*
 * Extends read parameters with a set of RFID parameters that is never null, because the
 * constructor creates one and the setter refuses null; AssignTo copies the base values and then
 * gives the target its own clone.
 */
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
                // Without this check a null could reach AssignTo, where calling Clone on it would
                // fail.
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
            // A target that is a plain ReadParameters makes this cast throw InvalidCastException;
            // CreateInstance returns the subclass.
            CustomReadParameters instance = (CustomReadParameters)parameters;
            // The RFID parameters are cloned too, so a change made through either copy stays in it.
            instance.customRfidParameters = this.customRfidParameters.Clone();
        }

        protected override ReadParameters CreateInstance()
        {
            return new CustomReadParameters();
        }
        #endregion
    }
}
