namespace DrabeLix.Client.Activation
{
    using System;

    /// <summary>
    /// Result kinds for device verification.
    /// </summary>
    public enum VerifyDeviceResultType
    {
        /// <summary>
        /// Success.
        /// </summary>
        Success,
        /// <summary>
        /// Device Not Registered.
        /// </summary>
        DeviceNotRegistered,
        /// <summary>
        /// Pin Expired.
        /// </summary>
        PinExpired,
        /// <summary>
        /// Pin Unavaliable.
        /// </summary>
        PinUnavaliable,
        /// <summary>
        /// Error.
        /// </summary>
        Error
    }

    /// <summary>
    /// Outcome of device verification.
    /// </summary>
    public class VerifyDeviceResult
    {
        public VerifyDeviceResultType Result { get; set; }

        public String Message { get; set; }
    }
}
