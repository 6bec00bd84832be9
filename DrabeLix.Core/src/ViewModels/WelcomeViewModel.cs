/*
 * Exposes the signed-in user's customer and login names plus two feature switches read from the
 * asset client's cached dynamic configuration.
 */
using Cirrious.MvvmCross.ViewModels;
using DrabeLix.Client;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Entities.Synchronization;
using Cirrious.MvvmCross.Commands;

namespace DrabeLix.Core.ViewModels
{
    public class WelcomeViewModel : BaseViewModel
    {

        public string CustomerName
        {
            get { return AppServiceInfo.Instance.User.Customer; }
        
        }

        public string UserName
        {
            get { return AppServiceInfo.Instance.User.Login; }
        }

        public bool AssetReplacementAllowed
        {
            get
            {
                DynamicAssetConfiguration dynamicProfileInfo = AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo;
                // When no configuration has been cached yet the feature counts as allowed, so null
                // yields true; otherwise the cached flag decides.
                return dynamicProfileInfo == null || dynamicProfileInfo.AssetReplacementAllowed;
            }
        }

        public bool InventoryAssetsAllowed
        {
            get
            {
                DynamicAssetConfiguration dynamicProfileInfo = AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo;
                // Same rule as AssetReplacementAllowed: a missing cache allows inventory, a
                // present one returns its InventoryAssetsAllowed flag.
                return dynamicProfileInfo == null || dynamicProfileInfo.InventoryAssetsAllowed;
            }
        }

    }
}
