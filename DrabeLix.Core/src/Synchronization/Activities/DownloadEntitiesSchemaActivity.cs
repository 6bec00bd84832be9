/*
 * Fetches the asset and location schema from the server, stores both in the application
 * configuration and applies them to the data-access layer. OnExecute requests the asset
 * configuration. Its handler keeps the result and then picks one of two location requests by
 * checking the client's capabilities, and each request is answered by its own overload of
 * GetCompactEntityInfoResultHandler. Both overloads commit the configuration, create or drop the
 * selection-status index according to the assets load mode, configure dynamic assets, reset the
 * beacon cache and report success. A missing or failed reply ends the activity with an error.
 */
using DrabeLix.Client;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Configuration.Enums;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.Converters;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Synchronization.EventArgs;
using DataAccessConfigurationManager = DrabeLix.Common.Configuration.DataAccess.ConfigurationManager;

namespace DrabeLix.Core.Synchronization.Activities
{
    using System;
    using Cirrious.MvvmCross.Platform.Diagnostics;

    using DrabeLix.Common;
    using DrabeLix.Common.Log;

    internal class DownloadEntitiesSchemaActivity : SyncActivity
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(DownloadEntitiesSchemaActivity));
        public override string Title
        {
            get
            {
                return Resources.DownloadEntitiesSchemaTitle;
            }
        }

        protected override void OnExecute()
        {
            AppServiceInfo.Instance.AssetCenterClient.GetDynamicAssetConfiguration(GetDynamicAssetConfigurationResultHandler, false);
        }

        private void GetDynamicAssetConfigurationResultHandler(DynamicAssetConfiguration result)
        {
            if (result != null)
            {
                // This is stored before the location request is sent, because both location
                // handlers later read AssetConfiguration from here for ConfigureDynamicAsset.
                ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration = result;

                // Servers advertising the dynamic-locations capability answer with a
                // DynamicLocationConfiguration; for the others, compact location info is requested
                // and converted by the second overload.
                if (AppServiceInfo.Instance.AssetCenterClient.Capabilities.Contains("DrabeLix.DynamicLocations.v1.0"))
                {
                    AppServiceInfo.Instance.AssetCenterClient.GetDynamicLocationConfiguration(GetCompactEntityInfoResultHandler, false);
                }
                else
                {
                    AppServiceInfo.Instance.AssetCenterClient.LocationsManager.GetCompactEntityInfo(GetCompactEntityInfoResultHandler);
                }
            }
            else
            {
                InvokeOnError(
                    new ExceptionCatchedEventArgs(
                        "The server returned an unexpected error. Please try again. If the problem persists please contact support."));
            }
        }

        /// <summary>
        /// Handles the dynamic-locations reply, which is used as received; this is the only path
        /// that also calls ConfigureDynamicLocation.
        /// </summary>
        private void GetCompactEntityInfoResultHandler(DynamicLocationConfiguration result)
        {
            try
            {
                if (result != null)
                {
                    ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration = result;
                    // Commit runs before the index and data-access steps, so the configuration is
                    // committed even if a later step throws and the activity reports an error.
                    ConfigurationManager.Instance.Commit();
                    // In Fast load mode an index on the selection-status column is created; in any
                    // other mode it is removed.
                    if (ConfigurationManager.Instance.ApplicationConfiguration.AssetsLoadMode == AssetsLoadMode.Fast)
                    {
                        new AssetsManager().CreateIndexForSelectionStatusColumn();
                    }
                    else
                    {
                        new AssetsManager().RemoveIndexForSelectionStatusColumn();
                    }
                    DataAccessConfigurationManager.Instance.ConfigureDynamicAsset(
                        ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration,
                        AppServiceInfo.Instance.AssetCenterClient.Capabilities);
                    DataAccessConfigurationManager.Instance.ConfigureDynamicLocation(
                        ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration,
                        AppServiceInfo.Instance.AssetCenterClient.Capabilities);
                    // BeaconsCache.Resset is called only after the data-access configuration has
                    // been rebuilt, as the last step before success.
                    BeaconsCache.Instance.Resset();
                    InvokeOnExecuted();
                }
                else
                {
                    InvokeOnError(
                        new ExceptionCatchedEventArgs(
                            "The server returned an unexpected error. Please try again. If the problem persists please contact support."));
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is logged and turned into a generic error
                // instead of leaving the callback.
                Log.Error("Unable to download entities schema.", ex);
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to download entities schema."));
            }
        }

        /// <summary>
        /// Handles the compact reply from servers without the dynamic-locations capability; unlike
        /// the other overload, it also checks Success and passes the server's message on failure.
        /// </summary>
        private void GetCompactEntityInfoResultHandler(CompactLocationInfoResult result)
        {
            try
            {
                if (result != null && result.Success)
                {
                    // The compact info is converted into the same DynamicLocationConfiguration
                    // type the other path receives, so the stored configuration has one shape
                    // either way.
                    DynamicLocationConfiguration locationConfiguration = LocationConfigurationConverter.ToLocationConfiguration(result.LocationInfo);
                    ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration = locationConfiguration;
                    ConfigurationManager.Instance.Commit();

                    if (ConfigurationManager.Instance.ApplicationConfiguration.AssetsLoadMode == AssetsLoadMode.Fast)
                    {
                        new AssetsManager().CreateIndexForSelectionStatusColumn();
                    }
                    else
                    {
                        new AssetsManager().RemoveIndexForSelectionStatusColumn();
                    }

                    // Only the asset side is configured on this path; ConfigureDynamicLocation is
                    // not called.
                    DataAccessConfigurationManager.Instance.ConfigureDynamicAsset(
                        ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration,
                        AppServiceInfo.Instance.AssetCenterClient.Capabilities);
                    BeaconsCache.Instance.Resset();
                    InvokeOnExecuted();
                }
                else
                {
                    string errorMessage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                    InvokeOnError(new ExceptionCatchedEventArgs(errorMessage));
                }
            }
            catch (Exception ex)
            {
                // This overload writes the exception message and stack trace to the MvvmCross
                // trace instead of the class logger.
                MvxTrace.Trace(ex.Message);
                MvxTrace.Trace(ex.StackTrace);
                InvokeOnError(new ExceptionCatchedEventArgs("Unable to download entities schema."));
            }
        }
    }
}
