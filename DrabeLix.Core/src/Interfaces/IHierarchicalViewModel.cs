/*
 * Extends a selectable view model so it can expand or collapse items under an asset item.
 */
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Core.Interfaces
{
    public interface IHierarchicalViewModel: ISelectableViewModel
    {
        void ExpandCollpseItems(bool expanded, AssetItemViewModel item);
    }
}
