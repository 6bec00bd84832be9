/*
 * Picks a find-me provider from the given beacon tag IDs: more than one non-empty ID gives the
 * multi-tag provider, otherwise the Ankhmaway provider if any ID is cached as an Ankhmaway beacon,
 * otherwise the CytaNo provider.
 */
using System.Linq;
using DrabeLix.Core.ViewModels;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Managers;

namespace DrabeLix.Core.Providers.Ble
{
    public class FindMeProviderFactory
    {
        public static IFindMeProvider GetProvider(BaseViewModel viewModel, string[] beaconTagIds)
        {
            // Only non-empty IDs count, so { "a", "", null } has one and moves on to the cache
            // lookup.
            if (beaconTagIds != null && beaconTagIds.Count(tag => !string.IsNullOrEmpty(tag)) > 1)
            {
                return new MultiTagFindMeProvider(viewModel, beaconTagIds);
            }
            else if (beaconTagIds != null &&
                beaconTagIds.Any(tag => BeaconsCache.Instance.GetBeaconDevice(tag, new[] { BleAdvertisingProtocols.Ankhmaway }) != null))
            {
                return new FindMeProviderForAnkhmawayTags(viewModel, beaconTagIds);
            }
            else
            {
                // A null array always reaches this branch.
                return new FindMeProviderForCytaNoTags(viewModel, beaconTagIds);
            }
        }
    }
}
