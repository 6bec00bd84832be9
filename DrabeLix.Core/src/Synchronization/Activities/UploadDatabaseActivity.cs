/*
 * Uploads the local compressed database to the server in chunks of up to 1,024,000 bytes.
 * OnExecute reads the compressed size once as the progress range, resets offset to 0 and starts
 * DoRecursiveJob. Each round reads a chunk at offset and sends it, and the result handler advances
 * offset by the length the server accepted and loops. The upload ends when a read returns nothing
 * or the server reports length 0. ShouldRetryOnFail is false, so any failure raises OnError at
 * once.
 */
using System;
using DrabeLix.Common;
using DrabeLix.Common.Log;
using DrabeLix.Core.Synchronization.EventArgs;
using DrabeLix.Core.Synchronization.Interfaces;

namespace DrabeLix.Core.Synchronization.Activities
{
    /// <summary>
    /// Activity to upload entire new database to server.
    /// </summary>
    public class UploadDatabaseActivity : SyncActivity, IRecursiveActivity
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof (UploadDatabaseActivity));

        /// <summary>
        /// Chunk size in bytes requested from ReadCompressedDatabaseInBatch; the code sends the
        /// length the read returns.
        /// </summary>
        private const int Length = 1024000;
        private int offset;
        private int itemsCount = -1;

        public override string Title
        {
            get { return Resources.UploadingDatabaseTitle; }
        }

        protected override bool ShouldRetryOnFail
        {
            get { return false; }
        }

        public override bool DoRecursiveJob()
        {
            if (base.DoRecursiveJob())
            {
                return true;
            }

            UploadDatabaseInBatch();
            return false;
        }

        protected override void OnExecute()
        {
            if (itemsCount == -1)
            {
                itemsCount = State.ReplicaitonService.GetCompressedDatabaseSize();

                SetProgressRange(0, itemsCount);
            }

            try
            {
                // Each call to OnExecute starts over from the first byte.
                offset = 0;
                DoRecursiveJob();
            }
            catch
            {
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to upload database."));
            }
        }

        private void UploadDatabaseInBatch()
        {
            try
            {
                byte[] dataBytes;
                int length = State.ReplicaitonService.ReadCompressedDatabaseInBatch(out dataBytes, offset, Length);
                // A read of 0 bytes means the end of the compressed database, which finishes the
                // activity.
                if (length > 0)
                {
                    State.ReplicaitonService.UploadDatabaseInBatch(length, dataBytes, UploadDatabaseInBatchResultHandler);
                }
                else
                {
                    InvokeOnExecuted();
                }
            }
            catch (Exception)
            {
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to read local database."));
            }
        }

        private void UploadDatabaseInBatchResultHandler(Common.Entities.Synchronization.Data.UploadDatabaseInBatchResult result)
        {
            try
            {
                if (result != null && result.Success)
                {
                    // offset moves by the length the server reports, not by the length read. For a
                    // 2,500,000-byte database with every full chunk read and accepted, offsets run
                    // 0, 1,024,000 and 2,048,000, and the third chunk is 452,000 bytes.
                    if (result.Length > 0)
                    {
                        // Increase 
                        offset += result.Length;
                        IncreaseProgress(result.Length);

                        DoRecursiveJob();
                        return;
                    }

                    SetProgressRange(0, 0); // Udate status text
                    InvokeOnExecuted();
                }
                else
                {
                    // Resetting offset means a later upload starts again from the beginning.
                    offset = 0;
                    string message = result == null
                                         ? "The server returned an unexpected error. Please try again. If the problem persists please contact support."
                                         : result.Message;
                    InvokeOnError(new ExceptionCatchedEventArgs(message));
                }
            }
            catch (Exception ex)
            {
                Log.Error("Unable to upload database to server.", ex);
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to upload database to server."));
            }
        }
    }
}
