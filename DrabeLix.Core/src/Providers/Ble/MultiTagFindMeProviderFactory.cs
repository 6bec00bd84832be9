/*
 * Chooses the multi-tag find-me provider for a tag. It asks the beacon cache which advertising
 * protocols the tag's ID has been seen under. The chosen provider receives the view model, find-me
 * options, cancellation token and both callbacks unchanged.
 */
using DrabeLix.Common.Entities.Ble;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Managers;
using static DrabeLix.Core.Devices.BeaconReaderFactory;
using DrabeLix.Core.ViewModels;
using Plugin.BLE.Abstractions.Contracts;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DrabeLix.Core.Providers.Ble
{
    public class MultiTagFindMeProviderFactory
    {
        public static IMultiTagFindMeProvider GetProvider(BaseViewModel viewModel, BeaconTag tag, FindMe findMeOptions, Func<IDevice, Task> success, Func<IDevice, Exception, Task> failed, CancellationToken cancellationToken)
        {
            // The Ankhmaway check runs first, so a tag cached under both families gets the
            // Ankhmaway provider. A null tag, or an ID found under neither family, yields null.
            if (tag != null && BeaconsCache.Instance.GetBeaconDevice(tag.ID, new BleAdvertisingProtocols[] { BleAdvertisingProtocols.AnkhmawayRfid }) != null)
                return new MultiTagFindMeProviderForAnkhmawayTags(viewModel, findMeOptions, cancellationToken, success, failed);
            if (tag != null && BeaconsCache.Instance.GetBeaconDevice(tag.ID, new BleAdvertisingProtocols[] { BleAdvertisingProtocols.CytaNoLeBeaconIdOnly, BleAdvertisingProtocols.CytaNoLeBeaconLocation }) != null)
                return new MultiTagFindMeProviderForCytaNoTags(viewModel, findMeOptions, cancellationToken, success, failed);
            return null;
        }
    }
}
