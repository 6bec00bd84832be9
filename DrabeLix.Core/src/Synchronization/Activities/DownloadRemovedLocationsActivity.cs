/*
 * Removes locally the locations the server reports as removed between CurrentVersion and
 * MaxVersion, in pages of 100 ids. OnExecute first asks for the number of removed ids, which sets
 * the progress range. After that, DoRecursiveJob requests a page starting after the last processed
 * id, and GetRemovedIDsResultHandler deletes each id locally and then requests the next page. A
 * page shorter than 100 ends the activity, and a failed reply or an exception reports an error.
 */
namespace DrabeLix.Core.Synchronization.Activities
{
    using System;

    using DrabeLix.Client;
    using DrabeLix.Common;
    using DrabeLix.Common.Entities.Synchronization.Data;
    using DrabeLix.Common.Log;
    using DrabeLix.Common.Managers;
    using DrabeLix.Core.Synchronization.EventArgs;
    using DrabeLix.Core.Synchronization.Managers;

    /// <summary>
    /// Downloads locations that are marked as removed.
    /// </summary>
    internal class DownloadRemovedLocationsActivity : SyncActivity, IRecursiveActivity
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(DownloadRemovedLocationsActivity));

        private readonly LocationsManager locationsManager = new LocationsManager();

        /// <summary>
        /// Highest id handled so far; each request starts at this value plus one, and the value is
        /// updated after each id is removed.
        /// </summary>
        private int lastProcessedResultId = -1;

        /// <summary>
        /// Total count from the server; -1 means it has not been fetched, so OnExecute asks for it
        /// first.
        /// </summary>
        private int totalItemsId = -1;

        #region Public Properties

        public override string Title
        {
            get
            {
                return Resources.DownloadRemovedLocations;
            }
        }

        #endregion

        #region Public Methods and Operators

        public override bool DoRecursiveJob()
        {
            if (base.DoRecursiveJob())
            {
                return true;
            }

            var request = new RemovedIDsRequest
                              {
                                  CurrentVersion = this.CurrentVersion,
                                  FirstResultId = this.lastProcessedResultId + 1,
                                  MaxResults = 100,
                                  MaxVersion = this.MaxVersion
                              };
            AppServiceInfo.Instance.AssetCenterClient.LocationsManager.GetRemovedIDs(request, this.GetRemovedIDsResultHandler);


            return false;
        }

        #endregion

        protected override void OnExecute()
        {
            if (this.totalItemsId == -1)
            {
                var sm = new LocationsSyncManager();
                sm.GetRemovedIDsCount(this.CurrentVersion, this.MaxVersion, GetRemovedIDsCountResultHandler);
            }
            else
            {
                // Decrementing before the request makes FirstResultId equal the last processed id
                // itself, so a repeated run asks again from that id rather than from the one after
                // it.
                lastProcessedResultId--;
                this.DoRecursiveJob();
            }
        }

        private void GetRemovedIDsCountResultHandler(ItemsCountResult result)
        {
            if (result != null && result.Success)
            {
                this.totalItemsId = result.ItemsCount;
                this.SetProgressRange(0, result.ItemsCount);
                // Example: from the initial -1 this gives -2, so the first request asks for
                // FirstResultId -1.
                this.lastProcessedResultId--;
                this.DoRecursiveJob();
            }
            else
            {
                var error = result == null
                                ? "The server returned an unexpected error. Please try again. If the problem persists please contact support."
                                : result.Message;
                InvokeOnError(new ExceptionCatchedEventArgs(error));
            }
        }

        private void GetRemovedIDsResultHandler(RemovedIDsResult result)
        {
            try
            {
                if (result != null && result.Success)
                {
                    // A null Items list counts as an empty page, which ends the activity.
                    int count = result.Items != null ? result.Items.Count : 0;
                    if ((result.Items != null) && (result.Items.Count > 0))
                    {
                        foreach (int id in result.Items)
                        {
                            locationsManager.RemoveAndClearReferences(id);
                            // This is recorded per id, so if an exception stops the loop, the
                            // value still points at the last id that was removed.
                            lastProcessedResultId = id;
                            IncreaseProgress(1);
                        }
                    }

                    // Example: 250 removed ids arrive as pages of 100, 100 and 50, and the third
                    // page ends the activity.
                    if (count == 100) //count - current batch size
                    {
                        DoRecursiveJob();
                    }
                    else
                    {
                        InvokeOnExecuted();
                    }
                }
                else
                {
                    string errorMessage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                    InvokeOnError(new ExceptionCatchedEventArgs(errorMessage));
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including those from local removal, are logged and reported as a
                // generic error.
                Log.Error("Unable to download removed locations.", ex);
                InvokeOnError(
                    new ExceptionCatchedEventArgs("Unable to download removed locations."));
            }
        }
    }
}
