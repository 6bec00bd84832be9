/*
 * Contracts for reader support: a factory provider reports whether it is supported, hands out an
 * IReaderFactory, and builds default find and read parameters for a 1128 reader from an
 * ICyneniaReaderSettings. The settings interface carries transmit power, a filter described by
 * bank, data, length, offset, action and target, query tuning values, and flags for trigger and
 * barcode behaviour.
 */
using CytaNo.Components.TagReader;

namespace DrabeLix.Plugins.TagReader
{
    public interface ITagReaderFactory
    {
        IReaderFactory GetFactory();
        bool Supported { get; }

        /// <summary>
        /// Receives an existing FindParameters together with the settings and returns a
        /// FindParameters.
        /// </summary>
        FindParameters GetDefaultFindParametersFor1128Reader(FindParameters findParameters, ICyneniaReaderSettings settings);
        ReadParameters GetDefaultReadParametersFor1128Reader(bool upc, bool epc, ICyneniaReaderSettings settings);
    }

    public interface ICyneniaReaderSettings
    {
        int TransmitPower { get; set; }
        bool EnableFilter { get; set; }
        DrabeLix.Plugins.TagReader.Enums.DataBank Bank { get; set; }
        string Data { get; set; }
        int Length { get; set; }
        int Offset { get; set; }
        DrabeLix.Plugins.TagReader.Enums.SelectAction Action { get; set; }
        DrabeLix.Plugins.TagReader.Enums.SelectTarget Target { get; set; }
        /// <summary>
        /// These query values are plain ints rather than the matching enums, so implementers map
        /// them and nothing here checks their range.
        /// </summary>
        int QAlgorithm { get; set; }
        int QValue { get; set; }
        int QuerySelect { get; set; }
        int QuerySession { get; set; }
        int QueryTarget { get; set; }
        bool ControlTagReaderThroughtProgram { get; set; }
        bool ScanBarcodeOnSingleTriggerPull { get; set; }
        bool BarcodeOnlyModeForAssociation { get; set; }
        bool BarcodeOnlyModeForInventory { get; set; }
    }
}
