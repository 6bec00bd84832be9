/*
 * Holds the selected-item count and handles the selection of undo items in an associations list.
 */
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Core.Interfaces
{
    public interface IAssociationsUndoViewModel
    {
        int SelectedItemsCount { get; set; }

        void DoSelectItemCommand(AssociationsUndoItemViewModel viewModel);
    }
}
