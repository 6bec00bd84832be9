/*
 * Shows one attached image, either from a local file or from the server. The nested provider
 * decides the source from the bag: a file path together with attachment ID -1 means a local file,
 * and otherwise the server is used, but only when it is reachable. In both cases the bytes are
 * stored in ImageBytes, which raises a property change, and the view's ImageLoaded callback is
 * then called on the main thread.
 */
using System;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Providers.Attachment;
using DrabeLix.Core.Utils;
using Cirrious.MvvmCross.Interfaces.ViewModels;

namespace DrabeLix.Core.ViewModels
{
    public class DisplayAttachedImageViewModel : BaseBagViewModel<DisplayAttachedImageViewModel.ViewModelBag>
    {
        private readonly DisplayAttachedImageViewModelProvider displayAttachedImageViewModelProvider;
        /// <summary>
        /// Set by the view; called on the main thread after ImageBytes has been filled.
        /// </summary>
        public Action ImageLoaded { get; set; }

        public DisplayAttachedImageViewModel()
        {
            displayAttachedImageViewModelProvider = new DisplayAttachedImageViewModelProvider(this);
        }

        public int? AttachmentID
        {
            // Returns null when no bag has been passed, which LoadOnlineImage reports as an error.
            get { return Bag?.AttachmentID; }
        }


        private byte[] imageBytes;

        public byte[] ImageBytes
        {
            get { return imageBytes; }
            set { imageBytes = value; RaisePropertyChanged(() => ImageBytes);}
        }

        public void DataBind()
        {
            displayAttachedImageViewModelProvider.DataBind();
        }

        public class ViewModelBag : IViewModelBag
        {
            public int AttachmentID { get; set; }

            public string FileName { get; set; }
            public string FilePath { get; set; }
        }

        public class DisplayAttachedImageViewModelProvider
        {
            private readonly DisplayAttachedImageViewModel viewModel;
            private readonly Providers.AttachmentProvider attachmentProvider = new Providers.AttachmentProvider();
            public DisplayAttachedImageViewModelProvider(DisplayAttachedImageViewModel viewModel)
            {
                this.viewModel = viewModel;
            }

            /// <summary>
            /// When neither condition holds, nothing is loaded and no progress or error is shown.
            /// </summary>
            public void DataBind()
            {
                if (!string.IsNullOrEmpty(viewModel.Bag.FilePath) && viewModel.Bag.AttachmentID == -1)
                {
                    LoadOfflineImage();
                    return;
                }
                if (Providers.Attachment.AttachmentProvider.VatServerAvaliable)
                {
                    LoadOnlineImage();
                }
            }

            private void LoadOnlineImage()
            {
                // Progress starts on the caller's thread. The callback is attached before the load
                // begins, so the result cannot be missed.
                viewModel.StartProgress();
                ThreadPool.QueueUserWorkItem(wait =>
                {
                    if (viewModel.AttachmentID != null)
                    {
                        attachmentProvider.ImageLoaded = DisplayImage;
                        attachmentProvider.BeginLoadAttachment(viewModel.AttachmentID.Value);
                        attachmentProvider.StartLoadAttachment();
                    }
                    else
                    {
                        viewModel.ReportError("The server returned an unexpected error. Please try again. If the problem persists please contact support.");
                    }
                });
            }

            private void LoadOfflineImage()
            {
                // The offline path reads the file synchronously and shows no progress indicator.
                viewModel.ImageBytes = new OfflineAttachementsProvider().GetImageBytes(viewModel.Bag.FilePath);
                viewModel.InvokeOnMainThread(() =>
                {
                    viewModel.ImageLoaded?.Invoke();
                });
            }

            /// <summary>
            /// The callback is detached first so a later load on the same provider doesn't call it
            /// again. A non-empty message counts as failure and the bytes are ignored.
            /// </summary>
            private void DisplayImage(byte[] bytes, string message)
            {
                attachmentProvider.ImageLoaded = null;
                viewModel.StopProgress();
                if (!string.IsNullOrEmpty(message))
                {
                    viewModel.ReportError(message);
                }
                else
                {
                    viewModel.ImageBytes = bytes;
                    viewModel.InvokeOnMainThread(() =>
                    {
                        viewModel.ImageLoaded?.Invoke();
                    });
                }
            }
        }
    }
}
