/*
 * Extends find parameters with a set of RFID parameters that is never null: the constructor
 * creates one, the setter refuses null, and copying through AssignTo gives the target its own
 * clone.
 */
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
                // Refusing null keeps the field set, which AssignTo relies on when it calls Clone
                // on it.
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
            // The cast throws InvalidCastException when the target is not a CustomFindParameters;
            // CreateInstance returns one.
            CustomFindParameters instance = (CustomFindParameters)parameters;
            // The RFID parameters are cloned too, so a change made through either copy stays in it.
            instance.customRfidParameters = this.customRfidParameters.Clone();
        }

        protected override FindParameters CreateInstance()
        {
            return new CustomFindParameters();
        }
        #endregion
    }
}
