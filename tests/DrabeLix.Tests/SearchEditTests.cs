using System;
using Cirrious.MvvmCross.Droid.Interfaces;
using Cirrious.MvvmCross.Interfaces.Views;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.ViewModels;
using DrabeLix.Client;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Synchronization;
using DrabeLix.Core.ViewModels;
using Xunit;

namespace DrabeLix.Tests
{
    /// <summary>
    /// Searching the synchronised assets as the search screen does, against the asset server
    /// stand-in that CoreWiringTests starts.
    /// </summary>
    public class SearchEditTests : IDisposable
    {
        private readonly CoreWiringTests wiring = new CoreWiringTests();

        public void Dispose()
        {
            wiring.Dispose();
        }

        /// <summary>Signs in, takes the head office database and searches "A-1001".</summary>
        private static SearchAssetsViewModel SearchTheLaptop()
        {
            // The File plug-in, which the Android setup loads for the app.
            Cirrious.MvvmCross.Plugins.File.PluginLoader.Instance.EnsureLoaded();
            CoreWiringTests.SignIn();
            AssetServerTests.TakeHeadOfficeDatabase();
            new SyncUserManager().SetLastFreshSyncUserID(AppServiceInfo.Instance.User.ID);

            var search = new SearchAssetsViewModel { Filter = "A-1001" };
            search.DoSearchAsset();

            CoreWiringTests.Wait(() => search.AssetNames?.Count == 1);
            return search;
        }

        [Fact]
        public void SearchAndSpotInventoryFindASynchronisedAssetByItsTags()
        {
            var search = SearchTheLaptop();
            Assert.Equal(1001, search.Assets[0].ID);

            // Spot inventory looks the sled's read tag, an EPC, up in the same store.
            AssetResult read = null;
            new DrabeLix.Core.Providers.OfflineInventoryProvider().GetAsset("300833B2DDD9014000001001", result => read = result);
            Assert.Equal(1001, read.Asset?.ID);
        }

        [Fact]
        public void AnAssetOpenedFromTheSearchFindsItsSecondTagToo()
        {
            var search = SearchTheLaptop();
            var dispatcher = new CoreViewModelTests.TestDispatcher();
            MvxServiceRegistry.RegisterInstance<IMvxViewDispatcherProvider>(dispatcher);
            // The details screen's beacon readers take the top activity and the BLE extractor the Android setup registers.
            MvxServiceRegistry.RegisterInstance<IMvxAndroidCurrentTopActivity>(new DashboardHelpTests.TopActivity());
            MvxServiceRegistry.RegisterInstance<DrabeLix.Core.Devices.Ble.INativeBleDeviceDataExtractor>(new DrabeLix.Droid.Providers.Ble.NativeBleDeviceDataExtractor());

            search.DoSelectAsset(search.AssetNames[0], false);
            var details = (AssetDetailsViewModel)new MvxViewModelLoader().LoadViewModel(dispatcher.Requests[0]);

            // The seed gives the laptop a second tag, the barcode A-1001-B.
            Assert.Equal(new[] { "A-1001", "A-1001-B" }, details.AllAssetUpcs);
        }
    }
}
