/*
 * Provides paged asset search and search predictions, both delivered through callbacks.
 * FindAssets' callback gets the list of assets and an int, and predictions can be limited to an
 * optional location ID.
 */
using System.Collections.Generic;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Core.Providers
{
    public interface ISearchAssetProvider
    {
        void FindAssets(string filter, int page, int pageSize, System.Action<List<Asset>, int> hadler);

        void GetSearchPredictions(string filter, int resultLimit, int? locationId, System.Action<List<string>> hadler);
    }
}
