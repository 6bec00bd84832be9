/*
 * Turns the beacon reader on or off. Connecting is allowed only when the reader is supported and
 * the asset configuration enables beacon devices.
 */
namespace DrabeLix.Droid.Utils
{
    using System.Threading.Tasks;

    using Android.Bluetooth;

    using DrabeLix.Common.Configuration.DataAccess;
    using DrabeLix.Core.Devices;

    public static class DeviceHelper
    {
        /// <summary>
        /// A missing asset configuration counts as not allowed.
        /// </summary>
        public static bool CanUseBeaconReader =>
            BeaconReaderFactory.Instance.Supported &&
            AssetContext.Instance.AssetConfiguration != null &&
            AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport;

        public static async Task ChangeBeaconReaderStatus(State state)
        {
            switch (state)
            {
                case State.On:
                    if (CanUseBeaconReader)
                    {
                        // Connecting is skipped when already connected, so repeated On calls do
                        // not reconnect.
                        if (!BeaconReaderFactory.Instance.IsConnected)
                        {
                            await BeaconReaderFactory.Instance.Connect(null);
                        }
                    }

                    break;
                    
                case State.Off:
                    // Off disconnects whenever the reader is connected, without checking
                    // CanUseBeaconReader. Other states do nothing.
                    if (BeaconReaderFactory.Instance.IsConnected)
                    {
                        await BeaconReaderFactory.Instance.Disconnect();
                    }
                 
                    break;
            }
        }
    }
}
