using System;
using Android.App;
using Android.Content;

namespace DrabeLix.Plugins.BarcodeScanner.Droid
{
    /// <summary>
    /// Starts the camera's scan screen for a result; the result comes back through the activity's
    /// OnActivityResult and BarcodeScannerDroidHelper.
    /// </summary>
    public class DroidBarcodeScanner : IBarcodeScanner
    {
        public const int ScanRequestCode = 1243;
        public const string ScanAction = "com.google.zxing.client.android.SCAN";

        private BarcodeType mode;

        public Action<ScanResultEventArgs> ScanComplete { get; set; }

        public Action<BarcodeType> BarcodeTypeChanged { get; set; }

        /// <summary>
        /// The view is the activity that starts the scan and gets its result.
        /// </summary>
        public void StartScanning(object view, BarcodeScannerParameters parameters)
        {
            mode = parameters.Mode;
            var intent = new Intent(ScanAction);
            intent.PutExtra("SCAN_MODE", parameters.Mode.ToString());
            intent.PutExtra("FLASH_ON", parameters.DefaultCameraLightModeOn);
            ((Activity)view).StartActivityForResult(intent, ScanRequestCode);
        }

        /// <summary>
        /// A cancelled scan reports nothing. A scan done in another mode than asked reports the
        /// new mode first.
        /// </summary>
        internal void OnScanResult(Result resultCode, Intent data)
        {
            if (resultCode != Result.Ok || data == null)
            {
                return;
            }

            BarcodeType scannedMode;
            if (Enum.TryParse(data.GetStringExtra("SCAN_MODE"), out scannedMode) && scannedMode != mode)
            {
                mode = scannedMode;
                if (BarcodeTypeChanged != null)
                    BarcodeTypeChanged(scannedMode);
            }

            if (ScanComplete != null)
            {
                ScanComplete(new ScanResultEventArgs
                {
                    Barcode = data.GetStringExtra("SCAN_RESULT"),
                    Format = data.GetStringExtra("SCAN_RESULT_FORMAT")
                });
            }
        }
    }
}
