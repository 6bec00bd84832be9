/*
 * Defines a tag reader with connection control, read and find sessions, trigger-pull barcode mode,
 * battery level and a transmit power range. Unlike IBleReaderFactory, its operations are
 * synchronous. Tag results and state changes come through settable delegate properties.
 */
using System;
using CytaNo.Components.TagReader;
using DrabeLix.Common.Entities;

namespace DrabeLix.Core.Devices
{
    public interface IReaderFactory
    {
        ReaderType ReaderType { get; }
        string ReaderName { get; }
        bool CanStartTagReading { get; }
        bool CanScanBarcodeOnSingleTriggerPull { get; }
        /// <summary>
        /// The min transmit power supported by the reader
        /// </summary>
        int MinTransmitPower { get; }

        /// <summary>
        /// The max transmit power supported by the reader
        /// </summary>
        int MaxTransmitPower { get; }

        bool IsConnected { get; }

        /// <summary>
        /// The upc and epc flags turn reading on for each kind of code, and settings passes in a
        /// ReaderSettings configuration.
        /// </summary>
        void BeginReading(bool upc, bool epc, bool scanBarcodeOnSingleTriggerPull, ReaderSettings settings);

        void BeginFinding(FindParameters findParameters);

        /// <summary>
        /// Each of these properties holds one delegate, so setting it overwrites the previous
        /// handler instead of adding to it.
        /// </summary>
        Action<object, TagsReadEventArgs> OnReaderTagsRead { get; set; }
        Action<object, EventArgs> OnReaderTagsReadStarted { get; set; }
        Action<object, EventArgs> OnReaderTagsReadCompleted { get; set; }
        Action OnConnectionStatusChanged { get; set; }

        void StartTagReading();

        void StopTagReading(bool shouldRethrowException = false);

        /// <summary>
        /// Returns a bool for the requested trigger-pull barcode mode.
        /// </summary>
        bool SetTriggerPullMode(bool scanBarcodeOnTheSingleTriggerPool);

        int GetBatteryLevel();

        void Connect(string address);

        void Disconnect();
    }
}
