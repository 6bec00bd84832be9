/*
 * Declares the read-write settings for an AS tag reader: transmit power, mode switches, timings,
 * buzzer and vibrator, query parameters, barcode options and RSSI thresholds. Every member is a
 * plain get/set property, so each implementation decides storage and validation.
 */
using DrabeLix.Plugins.AsTagReader.Enums;

namespace DrabeLix.Plugins.AsTagReader
{
    public interface IAsReaderSettings
    {
        int TransmitPower { set; get; }

        bool StoredMode { set; get; }

        bool ReportMode { set; get; }

        bool ContinuousMode { set; get; }

        int OperationTime { set; get; }

        int InventoryTime { set; get; }

        int IdleTime { set; get; }

        int SleepTime { set; get; }

        int AutoOffTime { set; get; }

        BuzzerState BuzzerState { set; get; }

        VibratorState VibratorState { set; get; }

        /// <summary>
        /// Typed as int, not AlgorithmType; the interface does not bind these query values to the
        /// enums.
        /// </summary>
        int QAlgorithm { set; get; }

        int QValue { set; get; }

        int QuerySelect { set; get; }

        int QuerySession { set; get; }

        int QueryTarget { set; get; }

        bool ScanBarcodeOnSingleTriggerPull { set; get; }

        bool BarcodeOnlyModeForAssociation { set; get; }

        bool BarcodeOnlyModeForInventory { set; get; }

        int RssiClose { set; get; }

        int RssiNear { set; get; }

        int RssiFar { set; get; }
    }
}
