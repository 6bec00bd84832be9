/*
 * Keeps the application settings as one DrabeLixSetting entity, read from the first row of its
 * table. Every Save and Set method below follows the same read-modify-write path. Get loads the
 * current settings, one or two properties are changed, and Save writes the whole object back under
 * the stored row's ID. Changing one value therefore keeps every other value as it was last stored.
 * Get and the write each take the shared lock on their own, so the lock is not held across the
 * whole sequence.
 */
using System;
using System.Linq;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Enums;

namespace DrabeLix.Common.Managers
{
    public class DrabeLixSettingManager : DrabeLixManagerBase
    {
        /// <summary>
        /// Never returns null. When no row is stored, a new DrabeLixSetting with its default
        /// property values is returned.
        /// </summary>
        public DrabeLixSetting Get()
        {
            lock (Locker)
            {
                using (var transaction = GetConnection())
                {
                    // FirstOrDefault runs inside the using block, so the row is read before the
                    // connection is disposed.
                    return transaction.Table<DrabeLixSetting>().FirstOrDefault() ?? new DrabeLixSetting();
                }
            }
        }

        /// <summary>
        /// A null settings object is ignored without error.
        /// </summary>
        public void Save(DrabeLixSetting settings)
        {
            if (settings != null)
            {
                var current = Get();
                if (current != null)
                {
                    // The incoming object takes the stored row's ID, so SaveItem writes to that
                    // row. When nothing is stored, the ID comes from the fresh object that Get
                    // creates.
                    settings.ID = current.ID;
                }

                SaveItem(settings);
            }
        }

        public void SaveLoginTimeout(int loginTimeout)
        {
            var settings = Get() ?? new DrabeLixSetting();
            settings.LoginTimeout = loginTimeout;

            Save(settings);
        }

        public void SaveLastActivity(DateTime? lastActivity)
        {
            var settings = Get() ?? new DrabeLixSetting();
            settings.LastActivity = lastActivity;

            Save(settings);
        }

        /// <summary>
        /// Sets all six credential fields in one save. Any null argument is stored as null and
        /// clears the earlier value.
        /// </summary>
        public void SaveCredentials(string vatServerBaseUrl, string customer, string login, string password, string token, int? id)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.LastServerUrl = vatServerBaseUrl;
            setting.LastCustomer = customer;
            setting.LastUser = login;
            setting.LastUserPassword = password;
            setting.Token = token;
            setting.UserId = id;

            Save(setting);
        }

        public void SavePassword(string password)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.LastUserPassword = password;

            Save(setting);
        }

        public void SaveTermsAndConditionsLastModificationTime(DateTime? lastModificationTime)
        {
            var settings = Get() ?? new DrabeLixSetting();
            settings.TermsAndConditionsLastModificationTime = lastModificationTime;

            Save(settings);
        }

        public void SaveBarcodeFormat(bool use2DFormat)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.Use2DFormat = use2DFormat;

            Save(setting);
        }

        public void SaveInventorySettings(bool inventoryAsset)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.InventoryDuringAssociation = inventoryAsset;

            Save(setting);
        }

        public void SaveAssociationMode(bool useFastMode)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.FastAssociationsMode = useFastMode;

            Save(setting);
        }

        public void SaveSerialNumberField(string serialNumberColumn)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.SerialNumberFieldName = serialNumberColumn; 

            Save(setting);
        }

        public void TagReaderMacAddressSettings(string address)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.TagReaderMacAddress = address;

            Save(setting);
        }

        public void SaveMapViewType(int mapViewType)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.MapViewType = mapViewType;

            Save(setting);
        }

        public void AllowToShowUserLocation(bool showUserLocation)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.ShowUserLocation = showUserLocation;

            Save(setting);
        }

        /// <summary>
        /// Both beacon range bounds are stored exactly as given, in a single save.
        /// </summary>
        public void SaveBeaconFilterValue(float left, float right)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.LeftBeaconRangeFilter = left;
            setting.RightBeaconRangeFilter = right;

            Save(setting);
        }

        public void SaveCameraLightMode(bool on)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.DefaultCameraLightModeOn = on;

            Save(setting);
        }

        public void SetViewMode(bool treeViewMode)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.TreeViewMode = treeViewMode;

            Save(setting);
        }

        /// <summary>
        /// Stores the login kind and the custom customer URL together in one save.
        /// </summary>
        public void SetLastLoginType(bool isUrlLast, string lastCustomCustomerUrl)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.IsUrlLast = isUrlLast;
            setting.LastCustomCustomerUrl = lastCustomCustomerUrl;

            Save(setting);
        }

        public void SetLastScannerType(string lastScannerType)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.LastScannerType = lastScannerType;

            Save(setting);
        }

        /// <summary>
        /// Stores the token and the provider ID in one save. Passing null clears the value.
        /// </summary>
        public void SetSamlAuthToken(string token, int? samlProviderId)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.SamlAuthToken = token;
            setting.SamlProviderID = samlProviderId;

            Save(setting);
        }

        public void SetUseSamlLogin(bool value)
        {
            var setting = Get() ?? new DrabeLixSetting();
            setting.UseSamlLogin = value;

            Save(setting);
        }
    }
}
