/*
 * Compresses the picture at the parameters' FilePath into a temporary file named by a new GUID,
 * reads its bytes and deletes that temporary copy. It then sends all the bytes in a single
 * AssetAttachmentRequest. The server's answer comes back through a callback: on success the
 * original may be deleted and the caller's completed handler runs. A failure, whether reported by
 * the server or thrown here, goes to OnUploadFailed, which either stores the picture offline at
 * the same quality or reports the error.
 */
using System;
using System.IO;
using Android.Content;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Plugins.File;
using DrabeLix.Client;
using DrabeLix.Common.Entities.Attachments;
using DrabeLix.Common;
using DrabeLix.Common.Log;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Providers.Attachment;

namespace DrabeLix.Droid.Handlers
{
    /// <summary>
    /// Android upload of an attached picture: compresses it to the chosen quality and sends it to
    /// the server in one request. Creating it makes it the core's UploadAttachementHandler.Instance.
    /// </summary>
    public class UploadAttachmentHandler : UploadAttachementHandler,
        IMvxServiceConsumer<IMvxSimpleFileStoreService>,
        IMvxServiceConsumer<IErrorReporter>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(UploadAttachmentHandler));

        public UploadAttachmentHandler(Context applicationContext)
        {
            Instance = this;
        }

        /// <summary>
        /// A failed upload keeps the picture locally when saveLocalIfError is set, otherwise the
        /// failure is reported.
        /// </summary>
        public override void BeginUploadImage(AttachmentParameters parameters, ImageQuality quality, bool saveLocalIfError)
        {
            try
            {
                var fileStore = this.GetService<IMvxSimpleFileStoreService>();
                // A fresh GUID gives each upload its own temporary file, so two uploads never
                // overwrite each other's compressed copy.
                var compressedName = Guid.NewGuid().ToString();
                fileStore.CompressImage(parameters.FilePath, compressedName, fileStore.EnvironmentFolderPath, quality);

                var compressedPath = Path.Combine(fileStore.EnvironmentFolderPath, compressedName);
                var bytes = fileStore.GetImageBytes(compressedPath);
                // The bytes are already in memory, so the temporary file can go before the request
                // is sent.
                fileStore.DeleteFile(compressedPath);

                // The whole picture goes in one chunk, so BytesCount and TotalLength are equal.
                // For example, 200000 compressed bytes gives 200000 for both.
                var request = new AssetAttachmentRequest
                {
                    AssetId = parameters.AssetId,
                    AssetGuidId = parameters.AssetGuidId.ToString(),
                    AttachmentName = parameters.AttachmentName,
                    FileName = Path.GetFileName(parameters.FilePath),
                    Bytes = bytes,
                    BytesCount = bytes.Length,
                    TotalLength = bytes.Length
                };

                AppServiceInfo.Instance.AssetCenterClient.AssetsManager.AttachImageToAsset(request, result =>
                {
                    // A null result counts as a failure; its message is then null, so the reported
                    // text ends right after "Unable to upload image. ".
                    if (result != null && result.Success)
                    {
                        // The original file is removed only after the server has confirmed the
                        // upload.
                        if (parameters.RemoveOriginalFile)
                            fileStore.DeleteFile(parameters.FilePath);

                        parameters.CompletedHandler?.Invoke();
                    }
                    else
                    {
                        OnUploadFailed(parameters, quality, saveLocalIfError, result?.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                // Covers failures before the request is sent, such as compression, reading the
                // bytes or building the request.
                Log.Error("Unable to upload image.", ex);
                OnUploadFailed(parameters, quality, saveLocalIfError, ex.Message);
            }
        }

        private void OnUploadFailed(AttachmentParameters parameters, ImageQuality quality, bool saveLocalIfError, string message)
        {
            if (saveLocalIfError)
            {
                // Keeping the picture offline replaces the error report, so the user sees no
                // message in this case.
                StoreImageOffline(parameters, quality);
                return;
            }

            this.GetService<IErrorReporter>().ReportError(string.Format("Unable to upload image. {0}", message), null);
        }
    }
}
