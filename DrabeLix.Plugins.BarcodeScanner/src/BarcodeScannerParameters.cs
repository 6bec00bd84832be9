/*
 * Holds the barcode mode and the default camera light setting that are passed to StartScanning.
 */
using System;


namespace DrabeLix.Plugins.BarcodeScanner
{
    public class BarcodeScannerParameters
    {
        public BarcodeType Mode { get; set; }

        public Boolean DefaultCameraLightModeOn { get; set; }
    }
}
