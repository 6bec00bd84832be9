/*
 * Provides asset tags: finding a UPC/EPC/beacon association, listing an asset's tags by GUID and
 * ID, validating a new tag, and trying to save edited tags, with failure text returned through an
 * out message.
 */
using System;
using System.Collections.Generic;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Core.Providers
{
    public interface IAssetTagsProvider
    {
        UpcEpcAssociation GetUpcEpcAssociation(string upc, string epc, string beaconIds);

        List<AssetTag> GetAssetTags(Guid assetGuidId, int assetId);

        bool ValidateNewTag(string upc, string epc, string beaconId, int assetId, Guid assetGuidId, out string message);

        bool TryToSaveAssetTags(List<AssetTagViewModel> modifiedTags, out string message);
    }
}
