/*
 * Handles the command that selects an asset item view model.
 */
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Core.Interfaces
{
    public interface ISelectableViewModel
    {
        void DoSelectItemCommand(AssetItemViewModel assetItemViewModel);
    }
}
