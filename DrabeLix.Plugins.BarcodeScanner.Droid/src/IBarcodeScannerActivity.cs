using Android.App;
using Android.Content;

namespace DrabeLix.Plugins.BarcodeScanner.Droid
{
    /// <summary>
    /// An activity that starts scans: it hands its activity results to RaiseOnBarcodeScanned.
    /// </summary>
    public interface IBarcodeScannerActivity
    {
        IBarcodeScanner BarcodeScanner { get; }

        void RaiseOnBarcodeScanned(int requestCode, Result resultCode, Intent data);
    }
}
