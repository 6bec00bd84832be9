/*
 * Downloads the server's database into local storage in fixed-size chunks. OnExecute first asks
 * the replication service for the total size, which sets the progress range. After that,
 * DoRecursiveJob and GetDatabaseInBatchResultHandler call each other: each request asks for the
 * chunk at the current offset, and each non-empty reply is written locally, advances the offset
 * and triggers the next request. An empty reply ends the activity. A failed reply or failed write
 * deletes the partial local database and resets the offset to zero.
 */
using System;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Synchronization.EventArgs;
using DrabeLix.Plugins.RestSharp;

namespace DrabeLix.Core.Synchronization.Activities
{ 
    public class DownloadDatabaseActivity : SyncActivity, IRecursiveActivity
    {
        /// <summary>
        /// Receives each chunk in arrival order, and RemoveDatabase discards what was written when
        /// a download fails.
        /// </summary>
        private readonly DatabaseManager manager = new DatabaseManager(false);
        /// <summary>
        /// Byte position of the next chunk to request; it grows by each written chunk and returns
        /// to 0 after a failure, so a later run restarts from the beginning.
        /// </summary>
        private int offset = 0;
        /// <summary>
        /// -1 means the total size has not been fetched yet; once it is set, a repeated OnExecute
        /// skips the size request and resumes at the current offset.
        /// </summary>
        private int itemsCount = -1;
        /// <summary>
        /// Maximum number of bytes asked for in each request.
        /// </summary>
        private const int Length = 1024000;

        public override string Title
        {
            get
            {
                return Resources.DownloadingDatabaseTitle;
            }
        }

        protected override bool ShouldRetryOnFail
        {
            get
            {
                return false;
            }
        }

        public override bool DoRecursiveJob()
        {
            if (base.DoRecursiveJob())
            {
                return true;
            }

            // The reply arrives in GetDatabaseInBatchResultHandler, which sends the next request,
            // so the download runs as a chain of callbacks rather than a loop.
            State.ReplicaitonService.GetDatabaseInBatch(DownloadDatabaseActivity.Length, offset, GetDatabaseInBatchResultHandler);
            return false;
        }

        protected override void OnExecute()
        {
            if(itemsCount == -1)
            {
                State.ReplicaitonService.GetDatabaseSize(DatabaseSizeResultHandler);
            }
            else
            {
                DoRecursiveJob();
            }
        }

        private void DatabaseSizeResultHandler(DatabaseSizeResult result)
        {
            if (result != null && result.Success)
            {
                // The size becomes the progress maximum, and progress later advances by the byte
                // count of each chunk.
                itemsCount = Convert.ToInt32(result.Size);
                SetProgressRange(0, itemsCount);

                try
                {
                    // A SnapshotNotFoundException passes its own message to the error; any other
                    // exception gets a generic message.
                    DoRecursiveJob();
                }
                catch (SnapshotNotFoundException ex)
                {
                    InvokeOnError(new ExceptionCatchedEventArgs(ex.Message));
                }
                catch (Exception)
                {
                    InvokeOnError(new ExceptionCatchedEventArgs("Unable to download database."));
                }
            }
            else
            {
                string errorMessage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                InvokeOnError(new ExceptionCatchedEventArgs(errorMessage));
            }
        }

        private void GetDatabaseInBatchResultHandler(GetDatabaseInBatchResult result)
        {
            if (result != null && result.Success)
            {
                if (result.Length > 0)
                {
                    try
                    {
                        manager.WriteDatabase(result.Data, 0, result.Length);
                        // Example: for 2,500,000 bytes the requested offsets are 0, 1024000 and
                        // 2048000; if the third reply holds 452000 bytes, the offset reaches
                        // 2500000, and an empty reply to the request at 2500000 ends the download.
                        offset += result.Length;
                        IncreaseProgress(result.Length);
                        // This call sits inside the try, so an exception while sending the next
                        // request also removes the local database and resets the offset.
                        DoRecursiveJob();
                    }
                    catch (Exception)
                    {
                        manager.RemoveDatabase();
                        offset = 0;
                        InvokeOnError(new ExceptionCatchedEventArgs("Unable to write local Database."));
                    }
                }
                else
                {
                    // A zero-length chunk is taken as the end of the data, and the progress range
                    // is cleared before success is reported.
                    SetProgressRange(0, 0);
                    InvokeOnExecuted();
                    return;
                }
            }
            else
            {
                // A failed or missing reply also discards the partial database, so the next
                // attempt starts at offset 0.
                manager.RemoveDatabase();
                offset = 0;
                string errorMessage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                InvokeOnError(new ExceptionCatchedEventArgs(errorMessage));
            }
        }
    }
}
