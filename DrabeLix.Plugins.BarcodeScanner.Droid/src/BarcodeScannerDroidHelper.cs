using Android.App;
using Android.Content;

namespace DrabeLix.Plugins.BarcodeScanner.Droid
{
    public static class BarcodeScannerDroidHelper
    {
        /// <summary>
        /// Activities pass every result here; only scan results reach the activity's scanner.
        /// </summary>
        public static void BarcodeScanned(IBarcodeScannerActivity activity, int requestCode, Result resultCode, Intent data)
        {
            if (requestCode != DroidBarcodeScanner.ScanRequestCode)
            {
                return;
            }

            var scanner = activity.BarcodeScanner as DroidBarcodeScanner;
            if (scanner != null)
            {
                scanner.OnScanResult(resultCode, data);
            }
        }
    }
}
