namespace DrabeLix.Plugins.BarcodeScanner
{
    public enum BarcodeType
    {
        /// <summary>
        /// 1D barcode mode; B2D is 2D mode.
        /// </summary>
        B1D,
        B2D,
    }
}
