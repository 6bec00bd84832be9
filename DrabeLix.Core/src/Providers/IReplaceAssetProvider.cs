/*
 * Supports replacing one asset with another. It tells whether editing is allowed during
 * replacement, gives the dynamic asset configuration, finds the assets involved, performs the
 * replacement, and builds display names.
 */
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Core.Providers
{
    public interface IReplaceAssetProvider
    {
        bool EditDuringReplacementAllowed { get; }

        DynamicAssetConfiguration GetDynamicAssetConfiguration();

        /// <summary>
        /// Each of the three assets involved (found, replaced and replacement) has a nullable int
        /// ID paired with a non-nullable GUID.
        /// </summary>
        FindAssetForReplacementResult FindAssetForReplacement(string tag, string replacedTag, string replacementTag, int? id, System.Guid guidId, int? replacedId, int? replacementId, System.Guid replacedGuidId, System.Guid replacemenGuidId);

        AssetReplacementResult ReplaceAsset(AssetReplacementRequest request, Asset firstAsset, Asset secondAsset);

        string GetAssetDisplayName(Asset asset, CompactAsset compactAsset, DynamicAssetConfiguration configuration);
    }
}
