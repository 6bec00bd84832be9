/*
 * Configures an offline locations view model and tells whether locations are being changed for an
 * asset.
 */
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Core.Interfaces
{
    public interface ILocationsViewModelConfigurator
    {
        bool ChangeLocationsForAsset { get; }

        void Configure(OfflineLocationsViewModel viewModel);
    }
}
