/*
 * Uploads locally changed locations to the server in batches of 100. OnExecute takes the changed
 * count once from LocationsSyncManager for the progress range. DoRecursiveJob then checks for
 * cancellation and calls UploadLocallyChangedItems, which fetches the batch after
 * lastProcessedResultId, converts it to compact form and sends it. The result handler marks each
 * sent location unchanged, saves it locally, advances the id, and loops through DoRecursiveJob
 * while batches are full.
 */
using System;
using System.Collections.Generic;
using DrabeLix.Client;
using DrabeLix.Common;
using DrabeLix.Common.Converters;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Entities.Synchronization;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Synchronization.EventArgs;
using DrabeLix.Core.Synchronization.Interfaces;
using DrabeLix.Core.Synchronization.Managers;

namespace DrabeLix.Core.Synchronization.Activities
{
    internal class UploadLocationsActivity : SyncActivity, IRecursiveActivity
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof (UploadLocationsActivity));

        private readonly LocationsManager locationsManager = new LocationsManager();
        /// <summary>
        /// -1 means not counted yet, so a retry through OnExecute keeps the original progress
        /// range.
        /// </summary>
        private int itemsCount = -1;
        private int lastProcessedResultId;
        private List<Location> items;

        public override string Title
        {
            get { return Resources.UploadingLocationsTitle; }
        }

        public override bool DoRecursiveJob()
        {
            if (base.DoRecursiveJob())
            {
                return true;
            }

            UploadLocallyChangedItems();
            return false;
        }

        protected override void OnExecute()
        {
            // Created on every run but used only for the first count.
            var locationsSyncManager = new LocationsSyncManager();

            if (itemsCount == -1)
            {
                // Locally changed assets should be uploaded to server.
                itemsCount = locationsSyncManager.GetLocallyChangedItemsCount();

                SetProgressRange(0, itemsCount);
            }

            // On the first run this takes the id from 0 to -1, so the first fetch starts at 0.
            lastProcessedResultId--;

            DoRecursiveJob();
        }

        private void UploadLocallyChangedItems()
        {
            // Kept in a field because the result handler updates these same objects after the
            // server replies.
            items = new List<Location>(locationsManager.GetChangedItems(lastProcessedResultId + 1, 100));

            if (items.Count > 0)
            {
                // Convert to list of CompactLocation
                var compactLocations = new List<CompactLocation>();
                foreach (Location item in items)
                {
                    CompactLocation compactLocation = LocationConverter.ToCompactLocation(item);
                    compactLocations.Add(compactLocation);
                }

                // Create request
                var request = new LocationsItemsRequest
                                  {
                                      Items = compactLocations
                                  };

                // Make request
                AppServiceInfo.Instance.AssetCenterClient.LocationsManager.AddOrUpdate(request, AddOrUpdateResultHandler);
            }
            else
            {
                // All locally assets has been uploaded to server.
                InvokeOnExecuted();
            }
        }

        private void AddOrUpdateResultHandler(ReplicationResult result)
        {
            try
            {
                if (result != null && result.Success)
                {
                    if (items != null)
                    {
                        // Each sent location is set to NoChange and saved without comparing
                        // modification times.
                        foreach (Location item in items)
                        {
                            item.SyncState = SyncState.NoChange;
                            locationsManager.Update(item);
                        }

                        IncreaseProgress(items.Count);
                        // items is non-empty here, because a request is sent only for a non-empty
                        // batch; its last id is where the next fetch resumes.
                        lastProcessedResultId = items[items.Count - 1].ID;
                    }

                    // A full batch may mean more remain. With 230 changed locations the batches
                    // are 100, 100 and 30, and the short batch ends the activity. With exactly
                    // 200, the third fetch is empty and UploadLocallyChangedItems raises
                    // OnExecuted itself.
                    if (items != null && items.Count == 100)
                    {
                        DoRecursiveJob();
                    }
                    else
                    {
                        // All locally assets has been uploaded to server.
                        InvokeOnExecuted();
                    }
                }
                else
                {
                    string message = result == null
                                         ?
                                             "The server returned an unexpected error. Please try again. If the problem persists please contact support."
                                         : result.Message;
                    // The base class may retry by calling OnExecute again, which keeps itemsCount
                    // and the progress already made.
                    InvokeOnError(new ExceptionCatchedEventArgs(message));
                }
            }
            catch (Exception ex)
            {
                // Exceptions from local updates or the next round are reported with a fixed
                // message, with the details only in the log.
                Log.Error("Unable to upload locations to server.", ex);
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to upload locations to server."));
            }
        }
    }
}
