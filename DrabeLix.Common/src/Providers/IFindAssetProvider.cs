/*
 * Declares an asset search. Prepare takes a filter, then assets are read by offset and count, and
 * single assets can be found by tag and type.
 */
using System.Collections.Generic;

using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;

namespace DrabeLix.Common.Providers
{
	public interface IFindAssetProvider
    {
        void Prepare(string filter);
        
        List<Asset> GetAssets (int offset, int count, bool loadAssetTags);

        int GetCount();

		Asset GetAssetByTag(string tag, TagType tagType);

        void RemoveAssetFromList(int id);        
	}
}
