/*
 * Uploads locally changed assets to the server, then locally recorded found tags, both in batches
 * of 100. OnExecute counts the changed assets once for the progress range.
 * UploadLocallyChangedItems then fetches the batch after the last processed id and sends it. Its
 * result handler clears the change state of each uploaded asset, advances the id, and either
 * fetches the next batch or moves on to tags. The tag phase follows the same pattern and raises
 * OnExecuted when a short or empty batch shows nothing is left. Cancellation is checked before
 * each batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Client;
using DrabeLix.Common;
using DrabeLix.Common.Converters;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Synchronization.EventArgs;

namespace DrabeLix.Core.Synchronization.Activities
{
    internal class UploadAssetsActivity : SyncActivity
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof (UploadAssetsActivity));

        private readonly AssetsManager manager = new AssetsManager(AppServiceInfo.Instance.AssetCenterClient.Capabilities);
        private readonly TagsFoundManager tagsFoundManager = new TagsFoundManager();
        /// <summary>
        /// -1 means the count has not been taken yet, so a retry through OnExecute neither recounts
        /// nor resets the progress range.
        /// </summary>
        private int itemsCount = -1;
        private int lastProcessedResultId;
        /// <summary>
        /// Id cursor for found tags, starting at -1 so the first tag fetch starts at 0.
        /// </summary>
        private int lastProcessedLocalTagId = -1;
        private List<Asset> items;
        private List<TagFound> tagFoundItems;

        public override string Title
        {
            get { return Resources.UploadingAssetsTitle; }
        }

        protected override void OnExecute()
        {
            if (itemsCount == -1)
            {
                // Locally changed assets should be uploaded to server.
                itemsCount = manager.GetChangedCount();

                SetProgressRange(0, itemsCount);
            }

            // On the first run this moves the id from 0 to -1, so the first fetch starts at 0.
            lastProcessedResultId--;

            UploadLocallyChangedItems();
        }

        public void UploadLocallyChangedItems()
        {
            // A canceled run still raises OnExecuted; assets and tags not yet sent keep their
            // changed state.
            if (Canceled)
            {
                InvokeOnExecuted();
                return;
            }

            items = new List<Asset>(manager.GetChangedItems(lastProcessedResultId + 1, 100));

            if (items.Count > 0)
            {
                // Create request
                var request = new AddOrUpdateAssetsRequest
                                  {
                                      Items = AssetConverter.ToCompactAssets(items)
                                  };

                // Make request
                AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.AddOrUpdateAssets(request,
                                                                                               AddOrUpdateAssetsResultHandler);
            }
            else
            {
                UploadLocallyFoundTags();
            }
        }

        private void AddOrUpdateAssetsResultHandler(Common.Entities.Synchronization.Data.ReplicationResult result)
        {
            try
            {
                if (result != null && result.Success)
                {
                    if (items != null)
                    {
                        Dictionary<int, DateTime> dict = manager.GetModificationTimeByAssetIds(items.Select(item => item.ID));

                        foreach (Asset item in items)
                        {
                            // Update locally if modification time has not changed since last uploading
                            if (!dict.ContainsKey(item.ID) || (dict[item.ID] == item.ModificationTime))
                            {
                                item.ResetModificationState();
                                item.ResetOperationList();
                                manager.Update(item);
                            }
                        }

                        IncreaseProgress(items.Count);
                        // The list is non-empty here, since a request is only sent for a non-empty
                        // batch.
                        lastProcessedResultId = items[items.Count - 1].ID;
                    }

                    // A full batch may mean more remain. With 250 changed assets the batches are
                    // 100, 100 and 50, and the short batch moves on to tags. With exactly 200, the
                    // third fetch is empty and UploadLocallyChangedItems moves on to tags itself.
                    if (items != null && items.Count == 100)
                    {
                        UploadLocallyChangedItems();
                    }
                    else
                    {
                        UploadLocallyFoundTags();
                    }
                }
                else
                {
                    string message = result == null
                                         ? "The server returned an unexpected error. Please try again. If the problem persists please contact support."
                                         : result.Message;
                    // The base class may retry through OnExecute, which keeps itemsCount and the
                    // progress already made.
                    InvokeOnError(new ExceptionCatchedEventArgs(message));
                }
            }
            catch (Exception ex)
            {
                // Exceptions from local updates or from the next fetch are reported with a fixed
                // message; the details go only to the log.
                Log.Error("Unable to upload assets to server.", ex);
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to upload assets to server."));
            }
        }

        private void UploadLocallyFoundTags()
        {
            if (Canceled)
            {
                InvokeOnExecuted();
                return;
            }

            tagFoundItems = new List<TagFound>(tagsFoundManager.GetChangedItems(lastProcessedLocalTagId + 1, 100));

            if (tagFoundItems.Count > 0)
            {
                // Create request
                var request = new AddOrUpdateTagsRequest { Items = tagFoundItems, DeviceId = GetDeviceId() };

                // Make request
                AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.AddOrUpdateTags(request, AddOrUpdateTagsResultHandler);
            }
            else
            {
                // All locally assets has been uploaded to server.
                InvokeOnExecuted();
            }
        }

        private void AddOrUpdateTagsResultHandler(Common.Entities.Synchronization.Data.ReplicationResult result)
        {
            try
            {
                if (result != null && result.Success)
                {
                    if (tagFoundItems != null)
                    {
                        // Once the server accepts the batch, local tags are removed by passing the
                        // id of the last tag in it.
                        tagsFoundManager.RemoveTags(tagFoundItems[tagFoundItems.Count - 1].ID);
                        lastProcessedLocalTagId = tagFoundItems[tagFoundItems.Count - 1].ID;
                    }

                    if (tagFoundItems != null && tagFoundItems.Count == 100)
                    {
                        UploadLocallyFoundTags();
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
                                         ? "The server returned an unexpected error. Please try again. If the problem persists please contact support."
                                         : result.Message;
                    InvokeOnError(new ExceptionCatchedEventArgs(message));
                }
            }
            catch (Exception ex)
            {
                Log.Error("Unable to upload assets to server.", ex);
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to upload assets to server."));
            }
        }
    }
}
