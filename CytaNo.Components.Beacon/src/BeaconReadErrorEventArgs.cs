/*
 * Event data carrying one error message text.
 */
using System;

namespace CytaNo.Components.Beacon
{
    public class BeaconReadErrorEventArgs : EventArgs
    {
        public BeaconReadErrorEventArgs(string error)
        {
            // Empty text is refused too, with an ArgumentNullException that names error.
            if (string.IsNullOrEmpty(error))
            {
                throw new ArgumentNullException("error");
            }

            this.ErrorMessage = error;
        }

        public string ErrorMessage { get; private set; }
    }
}
