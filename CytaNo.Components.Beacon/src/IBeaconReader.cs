using System;

namespace CytaNo.Components.Beacon
{
    public interface IBeaconReader
    {
        /// <summary>
        /// Gets a value indicating whether reader is connected.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Specifies whether necessary permission is allowed or not.
        /// eg. On Android it specifies whether user has allowed Location Access.
        /// </summary>
        bool IsPermissionAllowed { get; }

        /// <summary>
        /// Gets a value indicating whether command is currently executing.
        /// </summary>
        bool IsCommandExecuting { get; }

        /// <summary>
        /// Gets when was the last fetch of an element fired.
        /// </summary>
        DateTime? LastBeaconReadTime { get; }

        /// <summary>
        /// These are raised around reader actions; what counts as an action is left to each
        /// implementation.
        /// </summary>
        event EventHandler ActionBegan;
        event EventHandler ActionEnded;
        /// <summary>
        /// Occurs when readed tags.
        /// </summary>
        event EventHandler<BeaconReadEventArgs> TagsRead;

        /// <summary>
        /// This uses the same args type as TagsRead, so handlers receive a list of beacons.
        /// </summary>
        event EventHandler<BeaconReadEventArgs> RegionEntered;

        /// <summary>
        /// Occurs on Tag reading error.
        /// </summary>
        event EventHandler<BeaconReadErrorEventArgs> TagsReadError;

        /// <summary>
        /// Should connect to RFID device.
        /// </summary>
        /// <param name="parameter">Device specific parameter for connection.
        /// Connection types may vary by device type.
        /// e.g. Bluetooth/BluetoothLE/Hardwire both requires the necessary parameters before attempting to open a connection process</param>
        void Connect(object parameter);

        /// <summary>
        /// Should disconnect from RFID device.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Configures reader for Read operation.
        /// </summary>
        /// <param name="parameters">Set of parameters.</param>
        void InitializeForRead(ReadParameters parameters);

        /// <summary>
        /// Configures reader for Find operation.
        /// </summary>
        /// <param name="parameters">Set of parameters.</param>
        void InitializeForFind(FindParameters parameters);

        /// <summary>
        /// This works on the regions set through InitializeForRead or InitializeForFind.
        /// </summary>
        void StartRegionsMonitoring();

        void StopRegionsMonitoring();

        /// <summary>
        /// This message begins reading operation.
        /// It should be called only after <see cref="IBeaconReader.Connect"/> method.
        /// <remarks>Be aware that once started, reader and cpu intensive operation is preformed.</remarks>
        /// </summary>
        void StartReading();

        /// <summary>
        /// This message stops reading. Should be called only after the StartReading was called.
        /// <remarks>Be aware that if you omit this, the reader will continue to read TAGS , which would occupy your cpu the entire time.</remarks>
        /// </summary>
        void StopReading();

        /// <summary>
        /// This message ends a asynchronous command if one was started. Otherwise it does nothing.
        /// <remarks>Implement per your device instructions. Else leave empty</remarks>
        /// </summary>
        void EndCommand();
    }
}
