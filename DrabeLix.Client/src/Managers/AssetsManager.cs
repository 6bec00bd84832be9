/*
 * Wraps calls to the AssetsRestService for asset lookup, search, inventory, replacement,
 * attachments, associations, tags and GPS positions. Each public method sends at most one request
 * on the base class's Client: either a GET with its values put in URL segments, or a POST with the
 * request object as the body. The callback goes to ExecuteAsync, so results arrive later through
 * it rather than as a return value. Methods differ in how they check input. Some answer null at
 * once for empty input, some send nothing for a null request, and others send whatever they are
 * given.
 */
namespace DrabeLix.Client.Managers
{
    using System;
    using DrabeLix.Client.Authentication;
    using DrabeLix.Client.Base;
	using DrabeLix.Client.Utils;
	using DrabeLix.Common.Entities;
	using DrabeLix.Common.Entities.Assets;
	using DrabeLix.Common.Entities.Assets.Data;
	using DrabeLix.Common.Entities.Attachments;
	using DrabeLix.Common.Entities.AssetTags;
	using DrabeLix.Common.Entities.Gps;
	using DrabeLix.Common.Entities.Locations;
	using DrabeLix.Common.Entities.Locations.Data;
	using DrabeLix.Common.ServiceData;
    using DrabeLix.Plugins.RestSharp;

    public class AssetsManager : ManagerBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetsManager"/> class.
        /// </summary>
        /// <param name="clientParameters">
        /// The client parameters.
        /// </param>
        public AssetsManager(WebServiceClientParameters clientParameters) : base(clientParameters)
        {
        }

        /// <summary>
        /// Gets the name of the web service.
        /// </summary>
        /// <value>
        /// The name of the web service.
        /// </value>
        public override string ServiceName
        {
            get { return "AssetsRestService"; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The time travels as its Ticks count in decimal text; DateTime.MinValue gives "0", and
        /// one second after it gives "10000000".
        /// </summary>
        public void GetAssetInfo(DateTime modificationTime, Action<CompactAssetInfo> result)
        {
            Client.CreateRequest("GetAssetInfo/{modificationTimeTicksStr}", MethodEnum.Get)
                .AddUrlSegment("modificationTimeTicksStr", modificationTime.Ticks.ToString())
                .ExecuteAsync(result);
        }

        public void FindAssets(string filter, int page, int pageSize, Action<CompactAssetListResult> result)
        {
            // A null or empty filter calls the callback with null straight away, on the calling
            // thread, and sends no request.
            if (!string.IsNullOrEmpty(filter))
            {
                // The filter gets its wildcards, then its UTF-8 bytes are Base64-encoded into one
                // URL segment; for example "ab" becomes "*ab*" and then "KmFiKg==".
                filter = PrepareFilterCondition(filter);

                filter = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(filter));

                // The page and pageSize values go as decimal text, and pageSize fills the segment
                // named numOfRec.
                Client.CreateRequest("FindAssets/{filter}/{page}/{numOfRec}", MethodEnum.Get)
                    .AddUrlSegment("filter", filter)
                    .AddUrlSegment("page", page.ToString())
                    .AddUrlSegment("numOfRec", pageSize.ToString())
                    .ExecuteAsync(result);
            }
            else
            {
                result(null);
            }
        }

        public void GetSearchPredictions(string filter, int resultLimit, int locationId, Action<CompactSearchResult> result)
        {
            // Same empty-filter rule as FindAssets: the callback gets null and no request goes
            // out.
            if (!string.IsNullOrEmpty(filter))
            {
                // Only the wildcards are added here; unlike FindAssets, the filter travels
                // unencoded in a POST body along with the limit and location ID.
                filter = PrepareFilterCondition(filter);

                var request = new CompactSearchRequest(filter, resultLimit, locationId);

                Client.CreateRequest("GetSearchPredictions", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
            }
            else
            {
                result(null);
            }
        }

        public void GetAssetForInventory(string tag, Action<AssetResult> result)
        {
            // The tag fills the segment named upc, and an empty tag answers null at once.
            if (!string.IsNullOrEmpty(tag))
            {
                Client.CreateRequest("GetAssetForInventory/{upc}", MethodEnum.Get)
                    .AddUrlSegment("upc", tag)
                    .ExecuteAsync(result);
            }
            else
            {
                result(null);
            }
        }

        public void GetChildLocations(LocationsRequest request, Action<LocationsResult> result)
        {
            // A null request sends nothing and never calls the callback, so a caller waiting on it
            // gets no answer.
            if (request != null)
            {

                Client.CreateRequest("GetLocationsByParentID", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
            }
        }

        public void InventoryAsset(InventoryAssetRequest request, Action<InventoryAssetResult> result)
        {
            // Same null rule as GetChildLocations: nothing is sent and the callback is never
            // called.
            if (request != null)
            {

                Client.CreateRequest("InventoryAsset", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
            }
        }

        /// <summary>
        /// Unlike ReplaceAsset, this posts even a null request.
        /// </summary>
        public void FindAssetForReplacement(FindAssetForReplacementRequest request, Action<FindAssetForReplacementResult> result)
        {
            Client.CreateRequest("FindAssetForReplacement", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        public void ReplaceAsset(AssetReplacementRequest request, Action<AssetReplacementResult> result)
        {
            // A null request is dropped silently, as in GetChildLocations.
            if (request != null)
            {

                Client.CreateRequest("ReplaceAsset", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
            }
        }

        public void AttachImageToAsset(AssetAttachmentRequest request, Action<AssetAttachmentResult> result)
        {
            if (request != null)
            {
                Client.CreateRequest("AttachImageToAsset", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
            }
        }

        public void RemoveAttachments(CompactRemoveAttachmentsRequest request, Action<CompactRemoveAttachmentsResult> result)
        {
            if (request != null)
            {
                Client.CreateRequest("RemoveAttachments", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
            }
        }

        public void GetAssetsAssociations(AssetsAssociationsRequest request, Action<AssetsAssociationsResult> result)
        {
            if (request != null)
            {
                Client.CreateRequest("GetAssetsAssociations", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
            }   
        }

        public void ValidateAssociation(ValidateAssociationRequest request, Action<AssociationResult> result)
        {
            if (request != null)
            {
                Client.CreateRequest("ValidateAssociation", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
            }   
        }

        public void AssociateAndInventoryAsset(AssociateAndInventoryAssetRequest request, Action<AssociationResult> result)
        {
            if (request != null)
            {
                Client.CreateRequest("AssociateAndInventoryAsset", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
            }      
        }

        /// <summary>
        /// From here on, no method checks its request for null; each one posts whatever it
        /// receives.
        /// </summary>
        public void GetUpcEpcAssociation(UpcEpcAssociationRequest request, Action<UpcEpcAssociationResult> result)
        {
            Client.CreateRequest("GetUpcEpcAssociation", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
        }

        public void UndoAssociations(UndoAssociationsRequest request, Action<AssociationResult> result)
        {
            Client.CreateRequest("UndoAssociations", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
        }

        public void GetAssetTags(AssetTagsRequest request, Action<AssetTagsResult> result)
        {
            Client.CreateRequest("GetAssetTags", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
        }

        public void ValidateNewAssetTag(ValidateNewAssetTagRequest request, Action<OperationResult> result)
        {
            Client.CreateRequest("ValidateNewAssetTag", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
        }

        public void UpdateAssetTags(UpdateAssetTagsRequest request, Action<OperationResult> result)
        {
            Client.CreateRequest("UpdateAssetTags", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
        }

        public void GetAssetsGpsLocationByFilter(AssetsGpsLocationByFilterRequest request, Action<AssetsWithGpsLocationResult> result)
        {
            Client.CreateRequest("GetAssetsGpsLocationByFilter", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
        }

        public void GetTagInfo(TagInfoRequest request, Action<TagInfoResult> result)
        {
            Client.CreateRequest("GetTagInfo", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);
        }

        public void GetAsset(CompactAssetRequest request, Action<AssetResult> result)
        {
            Client.CreateRequest("GetAsset", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);              
        }

        public void GetListOfAssetAttachmets(CompactAssetAttachmentsRequest request, Action<CompactAssetAttachmentsResult> result)
        {
            Client.CreateRequest("GetListOfAssetAttachmets", MethodEnum.Post)
                    .AddBody(request)
                    .ExecuteAsync(result);              
        }
        #endregion

        #region Private Methods - Helper

        /// <summary>
        /// Adds a leading and a trailing '*' only where one is missing, so "ab" and "*ab" both
        /// become "*ab*". A lone "*" stays "*", since it both starts and ends with the wildcard.
        /// </summary>
        private string PrepareFilterCondition(string filter)
        {
            if (!filter.StartsWith("*"))
                filter = "*" + filter;
            if (!filter.EndsWith("*"))
                filter += "*";

            return filter;
        }

        #endregion
    }
}
