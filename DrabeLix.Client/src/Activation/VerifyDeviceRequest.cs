/*
 * Carries the device ID sent when verifying a device.
 */
namespace DrabeLix.Client.Activation
{
    using System;

    public class VerifyDeviceRequest
    {
        public String DeviceId { get; set; }
    }
}
