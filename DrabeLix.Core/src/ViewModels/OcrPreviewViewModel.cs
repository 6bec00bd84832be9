using System;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using DrabeLix.Plugins.BarcodeScanner;

namespace DrabeLix.Core.ViewModels
{
    /// <summary>
    /// Camera preview that reads a tag by OCR; the value the user confirms goes back through the
    /// bag's handler and the screen closes.
    /// </summary>
    public class OcrPreviewViewModel : BaseBagViewModel<OcrPreviewViewModel.ViewModelBag>
    {
        /// <summary>
        /// Called by the view with the value read, or null when nothing was read or the choice was
        /// cancelled.
        /// </summary>
        public void OnTagReadDone(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                ReleaseHandlers();
                DoClose(false);
                return;
            }

            ShowDialog(Resources.OcrConfirmIfTagIsCorrect.Replace("$TAG1", value),
                () =>
                {
                    var handler = Bag?.ScanResultHandler;
                    ReleaseHandlers();
                    handler?.Invoke(new ScanResultEventArgs { Barcode = value });
                    DoClose(false);
                }, Resources.Yes,
                () => { }, Resources.No);
        }

        public void ReleaseHandlers()
        {
            if (Bag != null)
            {
                Bag.ScanResultHandler = null;
            }
        }

        public class ViewModelBag : IViewModelBag
        {
            public Action<ScanResultEventArgs> ScanResultHandler { get; set; }
        }
    }
}
