/*
 * Lets other code ask an asset edit view model to clean up its secondary tags, given the tags that
 * were removed.
 */
using System.Collections.Generic;
using DrabeLix.Common.Entities;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Core.Interfaces
{
    public interface IAssetEditViewModel
    {
        void CleanSecondaryTags(IEnumerable<AssetTag> removedTags);
    }
}
