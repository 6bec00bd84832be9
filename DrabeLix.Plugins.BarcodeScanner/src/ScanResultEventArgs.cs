/*
 * Carries a scan's barcode text and format, both as strings, to ScanComplete callbacks.
 */
using System;


namespace DrabeLix.Plugins.BarcodeScanner
{
    public class ScanResultEventArgs
        : EventArgs
    {
        public String Barcode { get; set; }
        public String Format { get; set; }
    }
}
