/*
 * Defines a BLE beacon reader that connects by address, starts reading or finding given beacon
 * IDs, ends the current command, and starts or stops beacon reading. All of its operations are
 * async. Results and errors come through settable callback properties rather than events.
 */
using System;
using System.Threading.Tasks;
using CytaNo.Components.Beacon;

namespace DrabeLix.Core.Devices
{
    public interface IBleReaderFactory
    {
        /// <summary>
        /// Is beacon reading started
        /// </summary>
        bool ReadingIsStarted { get; }

        int FindMeTimeout { get; }

        bool IsConnected { get; }

        bool CanStartBeaconsReading { get; }
        /// <summary>
        /// Each callback property holds a single delegate, so assigning it replaces any handler set
        /// earlier.
        /// </summary>
        Action<object, BeaconReadEventArgs> OnBeaconReaderTagsRead { get; set; }
        Action<object, BeaconReadErrorEventArgs> OnBeaconReaderError { get; set; }
        Action<object, EventArgs> OnBeaconReaderTagsReadStarted { get; set; }
        Action<object, EventArgs> OnBeaconReaderTagsReadCompleted { get; set; }
        Task<bool> Connect(string address);
        Task Disconnect();
        Task BeginReading();
        Task BeginFinding(string[] beaconIDs);
        Task EndCommand();
        Task StartBeaconsReading();
        Task StopBeaconsReading();
    }
}
