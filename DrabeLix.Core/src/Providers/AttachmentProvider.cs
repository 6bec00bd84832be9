/*
 * Downloads one attachment in fixed-size chunks and hands the joined bytes to the ImageLoaded
 * callback. BeginLoadAttachment must run first to set the attachment id and clear the offset and
 * buffer; StartLoadAttachment then asks for one chunk on a thread-pool thread. The result handler
 * appends each chunk, moves the offset on and asks for the next one, so the download loops until
 * the server returns a zero-length chunk or fails. The offset, buffer and id are instance state
 * that every step of the loop shares, so one instance serves one download at a time.
 */
namespace DrabeLix.Core.Providers
{
    using System;
    using System.Linq;
    using System.Threading;

    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;

    using DrabeLix.Client;
    using DrabeLix.Common;
    using DrabeLix.Common.Configuration;
    using DrabeLix.Common.Entities.Attachments;
    using DrabeLix.Common.Log;
    using DrabeLix.Core.Synchronization;
    using DrabeLix.Plugins.RestSharp;

    /// <summary>
    /// Provides attachment functionality.
    /// </summary>
    public class AttachmentProvider : IMvxServiceConsumer<IRestFulClientFactory>
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(AttachmentProvider));

        private readonly IRestFulClientFactory restFulClientFactory;

        /// <summary>
        /// The length.
        /// </summary>
        private const int Length = 10240000;

        /// <summary>
        /// The total offset.
        /// </summary>
        private int totalOffset;

        /// <summary>
        /// The current attachment id.
        /// </summary>
        private int currentAttachmentId;

        /// <summary>
        /// The total bytes.
        /// </summary>
        private byte[] totalBytes;

        /// <summary>
        /// Initializes a new instance of the <see cref="AttachmentProvider" /> class.
        /// </summary>
        public AttachmentProvider()
        {
            // The REST client factory is taken from the MvvmCross service locator, so it must be
            // registered before this provider is built.
            this.restFulClientFactory = this.GetService<IRestFulClientFactory>();
            // Starts with an empty buffer so the Concat in the result handler never runs on null,
            // even when BeginLoadAttachment was never called.
            this.totalBytes = new byte[0];
        }

        /// <summary>
        /// Gets or sets the image loaded.
        /// </summary>
        public Action<byte[], string> ImageLoaded { get; set; }

        /// <summary>
        /// The begin load attachment.
        /// </summary>
        /// <param name="attachmentId">The attachment id.</param>
        public void BeginLoadAttachment(int attachmentId)
        {
            // Records the identifier and resets offset and buffered bytes so each download
            // starts from zero.
            this.currentAttachmentId = attachmentId;
            this.totalOffset = 0;
            this.totalBytes = new byte[0];
        }

        /// <summary>
        /// The start load attachment.
        /// </summary>
        public bool StartLoadAttachment()
        {
            // Requests up to Length bytes at the current offset. For example, after one full chunk
            // of 10240000 bytes the next request uses offset 10240000.
            this.GetAttachment(Length, this.totalOffset, this.GetAttachmentResultHandler);
            return false;
        }

        /// <summary>
        /// The get attachment.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="encryptedAuthenticationToken">The encrypted authentication token.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <param name="sucess">The sucess.</param>
        /// <param name="error">The error.</param>
        private void GetAttachment(string baseUri, string encryptedAuthenticationToken, int offset, int length, Action<byte[], int> sucess, Action<string> error)
        {
            // The id comes from the current attachment field, not from a parameter, so
            // BeginLoadAttachment decides which attachment every chunk request fetches.
            var uri = string.Format("{0}/VATServer/handlers/AttachmentsHandler.ashx?authToken={1}&attachmentId={2}&offset={3}&length={4}&application=DrabeLix", baseUri, encryptedAuthenticationToken, this.currentAttachmentId, offset, length);
            this.restFulClientFactory.GetAttachment(
                uri,
                offset,
                length,
                () =>
                {
                    // The event is never set, so WaitOne(1000) only pauses for one second. The
                    // callback keeps blocking its thread, checking once a second, until the sync
                    // connection probe reports that it is available.
                    var waitHandle = new ManualResetEvent(false);
                    while (!SyncConnectionProbe.Instance.Available)
                    {
                        waitHandle.WaitOne(1000);
                    }
                },
                DrabeLix.Client.Seccurity.Certificates.GetCollection(ConfigurationManager.Instance.ApplicationConfiguration.ClientCertificateKey),
                sucess,
                error);
        }

        /// <summary>
        /// The get attachment.
        /// </summary>
        /// <param name="length">The length.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="result">The result.</param>
        private void GetAttachment(long length, long offset, Action<CompactAttachmentDataResult> result)
        {
            // The request runs on a pool thread, so the result callback and ImageLoaded also run
            // off the calling thread.
            Core.Utils.ThreadPool.QueueUserWorkItem(
                work =>
                {
                    try
                    {
                        this.GetAttachment(
                            AppServiceInfo.Instance.VATServerBaseUrl,
                            AppServiceInfo.Instance.AssetCenterClient.EncryptedToken,
                            (int)offset,
                            (int)length,
                            (bytes, arrayLength) =>
                            {
                                // A null byte array becomes an empty one, so the handler's Concat
                                // always gets a sequence. Length is the count the client reports.
                                result(
                                    new CompactAttachmentDataResult
                                    {
                                        Success = true,
                                        Data = bytes == null ? new byte[0] : bytes,
                                        Length = arrayLength
                                    });
                            },
                            error =>
                            {
                                result(
                                    new CompactAttachmentDataResult { Success = false, Message = error });
                            });
                    }
                    catch (Exception ex)
                    {
                        // Exceptions thrown while the request is being set up also become a failed
                        // result, so the handler's reset and error report run for them too.
                        result(new CompactAttachmentDataResult { Success = false, Message = ex.Message });
                    }
                });
        }

        /// <summary>
        /// The get attachment result handler.
        /// </summary>
        /// <param name="result">The result.</param>
        private void GetAttachmentResultHandler(CompactAttachmentDataResult result)
        {
            var message = string.Empty;
            // A null result counts as a failure.
            if (result != null && result.Success)
            {
                // A zero length means nothing is left to read, so the buffered bytes are complete.
                if (result.Length > 0)
                {
                    try
                    {
                        // The offset grows by the reported length, not by Data.Length, so the next
                        // request starts where the server says this chunk ended.
                        this.totalOffset += result.Length;
                        // Concat and ToArray copy the whole buffer on each chunk, so memory use
                        // grows with the total size of the attachment.
                        this.totalBytes = this.totalBytes.Concat(result.Data).ToArray();
                        // Requests the next chunk, which makes this handler run again when that
                        // chunk arrives.
                        this.StartLoadAttachment();
                    }
                    catch (Exception ex)
                    {
                        message = "The server returned an unexpected error. Please try again. If the problem persists please contact support.";
                        // The caller gets whatever bytes were gathered before the failure,
                        // together with the error text.
                        this.ImageLoaded?.Invoke(this.totalBytes, message);
                        Log.Error("Cannot get attachment result handler.", ex);
                    }
                }
                else
                {
                    // Completion passes an empty message, which marks a successful download.
                    this.ImageLoaded?.Invoke(this.totalBytes, message);
                }
            }
            else
            {
                // Clears the offset and buffer, so after a failure the caller gets an empty array
                // and the next start begins at offset zero.
                this.totalOffset = 0;
                this.totalBytes = new byte[0];
                message = "The server returned an unexpected error. Please try again. If the problem persists please contact support.";
            
                this.ImageLoaded?.Invoke(this.totalBytes, message);
            }
        } 
    }
}
