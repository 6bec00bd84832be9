namespace DrabeLix.Core.Providers
{
    using DrabeLix.Common.Configuration;
    using DrabeLix.Common.Configuration.Enums;
    using DrabeLix.Common.Entities.Gps;
    using DrabeLix.Common.Providers;
    using DrabeLix.Core.Synchronization;

    /// <summary>
    /// The asset provider factory.
    /// </summary>
    public static class AssetProviderFactory
    {
        /// <summary>
        /// The get inventory asset provider.
        /// </summary>
        /// <param name="assetsLoadMode">
        /// The assets load mode.
        /// </param>
        /// <param name="multipleAssetTagsSupport">
        /// The multiple asset tags support.
        /// </param>
        /// <returns>
        /// The <see cref="IInventoryAssetProvider"/>.
        /// </returns>
        public static IInventoryAssetProvider GetInventoryAssetProvider(AssetsLoadMode assetsLoadMode, bool multipleAssetTagsSupport)
        {
            // Every mode other than Normal gets the fast provider.
            if (assetsLoadMode != AssetsLoadMode.Normal)
            {
                return new FastInventoryAssetProvider(multipleAssetTagsSupport);
            }

            return new NormalInventoryAssetProvider(multipleAssetTagsSupport);
        }

        /// <summary>
        /// The get inventory asset provider.
        /// </summary>
        /// <param name="onlineProvider">
        /// The online provider.
        /// </param>
        /// <returns>
        /// The <see cref="IAssetProvider"/>.
        /// </returns>
        public static IAssetProvider GetAssetProvider(bool onlineProvider)
        {
            // The offline provider reads multiple-tag support from configuration, treating a
            // missing configuration or asset section as false.
            return OnlineOfflineProviderReolver.Resolve<IAssetProvider>(
                () => onlineProvider,
                new OnlineAssetProvider(),
                new OfflineAssetProvider(ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.MultipleAssetTagsSupport ?? false));
        }

        /// <summary>
        /// The get find asset provider.
        /// </summary>
        /// <param name="multipleAssetTagsSupport">
        /// The multiple asset tags support.
        /// </param>
        /// <returns>
        /// The <see cref="IFindAssetProvider"/>.
        /// </returns>
        public static IFindAssetProvider GetFindAssetProvider(bool multipleAssetTagsSupport)
        {
            // Only one implementation exists, whatever the connection state.
            return new NormalFindAssetProvider(multipleAssetTagsSupport);
        }

        /// <summary>
        /// The get find asset provider.
        /// </summary>
        /// <param name="onlineProvider">
        /// The online provider.
        /// </param>
        /// <returns>
        /// The <see cref="ISearchAssetProvider"/>.
        /// </returns>
        public static ISearchAssetProvider GetSearchAssetProvider(bool onlineProvider)
        {
            return OnlineOfflineProviderReolver.Resolve<ISearchAssetProvider>(
                () => onlineProvider,
                new OnlineSearchAssetProvider(),
                new OfflineSearchAssetProvider());
        }

        /// <summary>
        /// The get find asset provider.
        /// </summary>
        /// <param name="onlineProvider">
        /// The online provider.
        /// </param>
        /// <returns>
        /// The <see cref="ISearchAssetProvider"/>.
        /// </returns>
        public static IAssetTagsProvider AssetTagsProvider(bool onlineProvider)
        {
            return OnlineOfflineProviderReolver.Resolve<IAssetTagsProvider>(
                () => onlineProvider,
                new OnlineAssetTagsProvider(),
                new OfflineAssetTagsProvider());
        }

        /// <summary>
        /// The get assets providers.
        /// </summary>
        /// <param name="displayType">
        /// The display type.
        /// </param>
        /// <param name="onlineProvider">
        /// The online provider.
        /// </param>
        /// <param name="filter">
        /// The filter.
        /// </param>
        /// <param name="assetId">
        /// The asset id.
        /// </param>
        /// <param name="locationId">
        /// The location id.
        /// </param>
        /// <returns>
        /// The <see cref="IAssetsMapProvider"/>.
        /// </returns>
        public static IAssetsMapProvider GetAssetMapProvider(AssetGpsDisplayType displayType, bool onlineProvider, string filter, int assetId, int locationId)
        {
            // The online map provider does not take the display type; only the offline one uses
            // it.
            return OnlineOfflineProviderReolver.Resolve<IAssetsMapProvider>(
                () => onlineProvider,
                new OnlineAssetsMapProvider(filter, assetId, locationId),
                new OfflineAssetsMapProvider(displayType, filter, assetId, locationId));
        }

        /// <summary>
        /// The get spot inventory provider.
        /// </summary>
        /// <returns>
        /// The <see cref="IInventoryProvider"/>.
        /// </returns>
        public static IInventoryProvider GetSpotInventoryProvider()
        {
            // Unlike the other factories, the choice here follows the live sync connection probe
            // rather than a caller flag.
            return OnlineOfflineProviderReolver.Resolve<IInventoryProvider>(
                () => SyncConnectionProbe.Instance.Available,
                new OnlineInventoryProvider(),
                new OfflineInventoryProvider());
        }

        /// <summary>
        /// The get association provider.
        /// </summary>
        /// <param name="onlineProvider">
        /// The online provider.
        /// </param>
        /// <param name="assetsLoadMode">
        /// The assets load mode.
        /// </param>
        /// <param name="multipleAssetTagsSupport">
        /// The multiple asset tags support.
        /// </param>
        /// <returns>
        /// The <see cref="IAssociationAssetProvider"/>.
        /// </returns>
        public static IAssociationAssetProvider GetAssociationAssetProvider(bool onlineProvider, AssetsLoadMode assetsLoadMode, bool multipleAssetTagsSupport)
        {
            // The online provider ignores the load mode and tag flag; only the offline side picks
            // fast or normal by load mode.
            return OnlineOfflineProviderReolver.Resolve<IAssociationAssetProvider>(
                () => onlineProvider,
                new OnlineAssociationAssetProvider(),
                assetsLoadMode != AssetsLoadMode.Normal ? (IAssociationAssetProvider)new FastAssociationAssetProvider(multipleAssetTagsSupport) : new NormalAssociationAssetProvider(multipleAssetTagsSupport));
        }

        /// <summary>
        /// Gets the association undo asset provider.
        /// </summary>
        /// <param name="onlineProvider">if set to <c>true</c> [online provider].</param>
        /// <returns>The <see cref="IAssociationsUndoAssetProvider" />.</returns>
        public static IAssociationsUndoAssetProvider GetAssociationsUndoAssetProvider(bool onlineProvider)
        {
            // The type argument is inferred from the two provider instances.
            return OnlineOfflineProviderReolver.Resolve(
                    () => onlineProvider,
                    new OnlineAssociationsUndoAssetProvider(),
                    new OfflineAssociationsUndoAssetProvider());
        }
    }
}
