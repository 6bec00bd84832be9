/*
 * Exposes asset-tag operations backed by the remote asset manager, turning its callback-based
 * calls into blocking ones. Each call creates a ManualResetEvent, lets the callback store its
 * outcome in captured locals, and waits for the signal before reading them. A null service result
 * is reported as the generic application error, and a non-empty result message counts as failure.
 * UPC/EPC association lookup is not sent remotely; it is delegated to a new offline tags provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DrabeLix.Client;
using DrabeLix.Client.Managers;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.AssetTags;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Core.Providers
{
    public class OnlineAssetTagsProvider : IAssetTagsProvider,IOnlineProvider
    {
        private readonly AssetsManager assetsManager;

        public OnlineAssetTagsProvider()
        {
            // Captured once at construction, so the provider keeps using this manager instance for
            // all of its calls.
            this.assetsManager = AppServiceInfo.Instance.AssetCenterClient.AssetsManager;
        }

        public UpcEpcAssociation GetUpcEpcAssociation(string upc, string epc, string beaconId)
        {
            // A fresh offline provider is created on every call; no state is kept between lookups.
            var offlineProvider = new OfflineAssetTagsProvider();
            return offlineProvider.GetUpcEpcAssociation(upc, epc, beaconId);
        }

        public List<AssetTag> GetAssetTags(Guid assetGuidId,int assetId)
        {
            List<AssetTag> assetTags = null;
            string assetGuidIdString = assetGuidId.ToString();

            AssetTagsRequest request=new AssetTagsRequest
                                         {
                                             AssetId = assetId,
                                             AssetGuidId = assetGuidIdString
                                         };
            // Blocks the calling thread until the callback signals, so assetTags is read only
            // after the callback has written it.
            ManualResetEvent waitHandle = new ManualResetEvent(false);
            assetsManager.GetAssetTags(request, (result) =>
                                                     {
                                                         // A null result leaves assetTags null, so the method
                                                         // returns null rather than an empty list.
                                                         if (result != null)
                                                         {
                                                             assetTags = result.AssetTags;
                                                         }
                                                            waitHandle.Set();
                                                     }
                );
            waitHandle.WaitOne();

            if (assetTags != null)
            {
                foreach (var assetTag in assetTags)
                {
                    // Every returned tag is stamped with the same GUID string that was sent in the
                    // request.
                    assetTag.AssetGuid = assetGuidIdString;
                }
            }
            return assetTags;
        }

        public bool ValidateNewTag(string upc, string epc, string beaconId, int assetId,Guid assetGuidId,out string message)
        {
            ValidateNewAssetTagRequest request = new ValidateNewAssetTagRequest
            {
                Upc = upc,
                Epc = epc,
                BeaconID = beaconId,
                AssetId = assetId,
                AssetGuidId = assetGuidId.ToString()
            };
            ManualResetEvent waitHandle = new ManualResetEvent(false);
            string msg = null;
            assetsManager.ValidateNewAssetTag(request, (result) =>
            {
                if (result != null)
                {
                    // A result with an empty message counts as a valid tag; any non-empty message
                    // becomes the failure text.
                    if (!string.IsNullOrEmpty(result.Message))
                    {
                        msg = result.Message;
                    }
                }
                else
                {
                    msg = Resources.ApplicationError;
                }
                waitHandle.Set();
            }
            );
            waitHandle.WaitOne();

            if (!string.IsNullOrEmpty(msg))
            {
                message = msg;
                return false;
            }
            message = null;
            return true;
        }

        public bool TryToSaveAssetTags(List<AssetTagViewModel> modifiedTags, out string message)
        {
            // A null or empty list is treated as success and sends no request.
            if (modifiedTags != null && modifiedTags.Count > 0)
           {
               try
               {
                   // Deleted tags contribute only their IDs, and added tags are converted with
                   // GetAssetTag; tags with any other modification type are not sent. Example: one
                   // Deleted tag with ID 4, one Added tag and one unchanged tag give
                   // RemovedAssetTagIds [4] and a single AddedAssetTags entry.
                   List<int> removedIds = modifiedTags.Where(t => t.ModificationType == AssetTagViewModel.AssetTagModificationType.Deleted).Select(t => t.Id).ToList();
                   List<AssetTag> addedAssetTags =
                       modifiedTags.Where(t => t.ModificationType == AssetTagViewModel.AssetTagModificationType.Added)
                           .Select(t => t.GetAssetTag())
                           .ToList();
                   UpdateAssetTagsRequest request = new UpdateAssetTagsRequest
                   {
                       RemovedAssetTagIds = removedIds,
                       AddedAssetTags = addedAssetTags
                   };
                   ManualResetEvent waitHandle = new ManualResetEvent(false); 
                   string msg = null;
                   assetsManager.UpdateAssetTags(request,(result)=> 
                                                      {
                                                          if (result != null)
                                                          {
                                                              if (!string.IsNullOrEmpty(result.Message))
                                                              {
                                                                  msg = result.Message;
                                                              }
                                                          }
                                                          else
                                                          {
                                                              msg = Resources.ApplicationError;
                                                          }
                                                          waitHandle.Set();
                                                      }
                       );

                   waitHandle.WaitOne();

                   if (!string.IsNullOrEmpty(msg))
                   {
                       message = msg;
                       return false;
                   }
                   message = null;
                   return true;
               }
               catch (Exception e)
               {
                   // Covers exceptions raised while building the request, in the conversion or in
                   // the manager call.
                   message = e.Message;
                   return false;
               }
            }
            message = null;
            return true;
        }
    }
}
