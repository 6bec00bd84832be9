namespace DrabeLix.Plugins.BarcodeScanner
{
    public enum BarcodeType
    {
        /// <summary>
        /// 1D barcode mode; TwoD is 2D mode.
        /// </summary>
        OneD,
        TwoD,
    }
}
