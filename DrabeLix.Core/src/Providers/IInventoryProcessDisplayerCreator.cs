/*
 * Creates the inventory process displayer provider bound to an offline inventory view model.
 */
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Core.Providers
{
    public interface IInventoryProcessDisplayerCreator
    {
        InventoryProcessDisplayerProvider GetInstance(OfflineInventoryViewModel viewModel);
    }
}
