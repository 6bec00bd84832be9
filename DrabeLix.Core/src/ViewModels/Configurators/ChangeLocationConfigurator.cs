/*
 * Sets up the location picker for moving an asset to another location, so ChangeLocationsForAsset
 * is true. OK reports the selected item and closes the picker, and the provider is chosen online
 * or offline by the same rule as for associations. The view model receives whatever
 * LocationSelectedHandler holds when Configure runs.
 */
using System;
using DrabeLix.Common.Configuration;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Synchronization;

namespace DrabeLix.Core.ViewModels.Configurators
{
    public class ChangeLocationConfigurator : ILocationsViewModelConfigurator
    {
        public bool ChangeLocationsForAsset
        {
            get { return true; }
        }

        /// <summary>
        /// Must be set before Configure, which copies the current delegate into
        /// viewModel.DoLocationSelected; assigning it afterwards does not reach that view model.
        /// </summary>
        public Action<OfflineLocationItemViewModel> LocationSelectedHandler { get; set; }

        public void Configure(OfflineLocationsViewModel viewModel)
        {
            viewModel.OKButtonHandler = OkButtonHandler;
            // The resolved provider is assigned to viewModel.LocationsProvider, replacing whatever
            // provider the picker already had.
            viewModel.LocationsProvider = OnlineOfflineProviderReolver.Resolve<ILocationsProvider>(
                                            () =>
                                            ConfigurationManager.Instance.ApplicationConfiguration.
                                                AllowOnlineModeForAssociation && SyncConnectionProbe.Instance.Available,
                                            new OnlineLocationsProvider(), new OfflineLocationsProvider());

            viewModel.DoLocationSelected = LocationSelectedHandler;
        }

        /// <summary>
        /// Reports the current SelectedItem before closing, so the selection handler runs while the
        /// picker is still open; closes with true.
        /// </summary>
        private void OkButtonHandler(OfflineLocationsViewModel viewModel)
        {
            viewModel.OnLocationSelected(viewModel.SelectedItem);
            viewModel.DoClose(true);
        }
    }
}
