/*
 * Runs asset replacement against the online server by turning the client's callback calls into
 * blocking calls. Each call waits on a ManualResetEvent for up to one minute and returns null if
 * the callback has not set the result by then. EditDuringReplacementAllowed is re-read from the
 * server capabilities on each use and decides where the configuration comes from, whether editing
 * is requested, whether full assets go with the replacement and how names are shown.
 */
using System;
using System.Linq;
using System.Threading;
using DrabeLix.Client;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Converters;

namespace DrabeLix.Core.Providers
{
    public class OnlineReplaceAssetProvider : IReplaceAssetProvider, IOnlineProvider
    {
        #region Public Members

        public bool EditDuringReplacementAllowed
        {
            get
            {
                var capabilities = AppServiceInfo.Instance.AssetCenterClient.Capabilities;
                // Substring match, so any capability string containing this value enables editing;
                // no capabilities list means it is off.
                if (capabilities == null || !capabilities.Any(c => c.Contains("DrabeLix.EditDuringReplacement.v1.0")))
                {
                    return false;
                }

                return true;
            }
        }

        public DynamicAssetConfiguration GetDynamicAssetConfiguration()
        {
            DynamicAssetConfiguration ret = null;
            if (EditDuringReplacementAllowed)
            {
                // When editing is allowed the locally loaded configuration is used and no server
                // call is made.
                ret = ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration;
            }
            else
            {
                var resetEvent = new ManualResetEvent(false);
                AppServiceInfo.Instance.AssetCenterClient.GetDynamicAssetConfiguration(result =>
                {
                    ret = result;

                    resetEvent.Set();
                },true);
                
                resetEvent.WaitOne(TimeSpan.FromMinutes(1));
            }

            return ret;
        }

        public FindAssetForReplacementResult FindAssetForReplacement(string tag, string replacedTag, string replacementTag, int? id, Guid guidId, int? replacedId, int? replacementId, Guid replacedGuidId, Guid replacemenGuidId)
        {
            var resetEvent = new ManualResetEvent(false);
            FindAssetForReplacementResult ret = null;

            var request = new FindAssetForReplacementRequest();
            request.Upc = tag;
            request.ReplacedUpc = replacedTag;
            request.ReplacementUpc = replacementTag;
            request.Id = id;
            request.ReplacedId = replacedId;
            request.ReplacementId = replacementId;
            if (EditDuringReplacementAllowed)
            {
                // Set to true or left null; false is never sent.
                request.EditAssetDuringReplacement = true;
            }
            else
            {
                request.EditAssetDuringReplacement = null;
            }

            AppServiceInfo.Instance.AssetCenterClient.AssetsManager.FindAssetForReplacement(request, result =>
            {
                ret = result;
                
                resetEvent.Set();
            });

            resetEvent.WaitOne(TimeSpan.FromMinutes(1));

            return ret;
        }

        public AssetReplacementResult ReplaceAsset(AssetReplacementRequest request, Asset firstAsset, Asset secondAsset)
        {
            var resetEvent = new ManualResetEvent(false);
            // Full assets are attached only when editing is allowed and both are given; this
            // changes the caller's request object.
            if (EditDuringReplacementAllowed && firstAsset != null && secondAsset != null)
            {
                request.ReplacedAsset = firstAsset.ToCompactAsset();
                request.ReplacementAsset = secondAsset.ToCompactAsset();
            }

            AssetReplacementResult ret = null;
            AppServiceInfo.Instance.AssetCenterClient.AssetsManager.ReplaceAsset(request, (result) =>
            {
                ret = result;
                resetEvent.Set();
            });

            resetEvent.WaitOne(TimeSpan.FromMinutes(1));

            return ret;
        }

        /// <summary>
        /// Uses the full asset's own text when editing is allowed, otherwise builds the name from
        /// the compact asset and the configuration.
        /// </summary>
        public string GetAssetDisplayName(Asset asset, CompactAsset compactAsset, DynamicAssetConfiguration configuration)
        {
            if (EditDuringReplacementAllowed && asset != null)
            {
                return asset.DisplayText;
            }
            else
            {
                return DisplayTextProvider.GetDisplayText(compactAsset, configuration);
            }
        }
        #endregion
    }
}
