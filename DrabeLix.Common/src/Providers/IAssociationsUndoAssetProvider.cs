/*
 * Declares a provider that lists assets page by page after Initialize and Prepare, and undoes
 * associations for a list of ids, reporting through an out message.
 */
using System.Collections.Generic;

using DrabeLix.Common.Configuration.Enums;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Utils;

namespace DrabeLix.Common.Providers
{
    public interface IAssociationsUndoAssetProvider
    {
        int GetPaginationSize();

        void Initialize();

		void Prepare(string filter);

		List<Asset> GetAssets(PaginationInfo paginationInfo, SortAssetsType sortAssetsType);

		void UndoAssociations(List<int> ids, out string message);
	}
}
