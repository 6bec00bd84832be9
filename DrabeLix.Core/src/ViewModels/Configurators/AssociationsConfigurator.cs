/*
 * Sets up the location picker for associations: it never changes an asset's location. It uses the
 * online provider when configuration allows online association and the sync connection probe
 * reports availability, otherwise the offline one.
 */
using DrabeLix.Common.Configuration;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Synchronization;

namespace DrabeLix.Core.ViewModels.Configurators
{
    public class AssociationsConfigurator : ILocationsViewModelConfigurator
    {
        public bool ChangeLocationsForAsset
        {
            get { return false; }
        }

        public void Configure(OfflineLocationsViewModel viewModel)
        {
            // Both providers are constructed here, whichever one the resolver picks.
            viewModel.LocationsProvider = OnlineOfflineProviderReolver.Resolve<ILocationsProvider>(
                        () => ConfigurationManager.Instance.ApplicationConfiguration.AllowOnlineModeForAssociation &&
                                SyncConnectionProbe.Instance.Available,
                        new OnlineLocationsProvider(), new OfflineLocationsProvider());
        }
    }
}
