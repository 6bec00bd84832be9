/*
 * Declares a scanner that starts on an untyped view object and reports back through settable
 * delegates.
 */
using System;


namespace DrabeLix.Plugins.BarcodeScanner
{
    public interface IBarcodeScanner
    {
        void StartScanning(object view, BarcodeScannerParameters parameters);

        Action<ScanResultEventArgs> ScanComplete { get; set; }
        Action<BarcodeType> BarcodeTypeChanged { get; set; }
    }
}
