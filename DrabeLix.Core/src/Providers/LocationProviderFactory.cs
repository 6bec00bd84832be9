namespace DrabeLix.Core.Providers
{
    using System.Collections.Generic;

    using DrabeLix.Common.Entities.Locations;

    /// <summary>
    /// Provider factory for locations.
    /// </summary>
    /// <remarks>
    /// Factory cache some locations to reduce amount DB hits.
    /// </remarks>
    public static class LocationProviderFactory
    {
        /// <summary>
        /// The chached locations.
        /// </summary>
        private static readonly Dictionary<int, Location> CachedItems = new Dictionary<int, Location>();

        /// <summary>
        /// The locker for thread protection.
        /// </summary>
        private static readonly object Locker = new object();

        /// <summary>
        /// Return location by identifier and add it to reference cache for fast lookup.
        /// </summary>
        /// <param name="onlineProvider">
        /// The online Provider.
        /// </param>
        /// <param name="locaionId">
        /// The location identifier.
        /// </param>
        /// <returns>
        /// The <see cref="Location"/>.
        /// </returns>
        public static Location GetLocationWithAssetFieldPermissions(bool onlineProvider, int locaionId)
        {
            // The cache lock is held only for the dictionary access, never across the provider
            // call, so a slow lookup does not block other callers.
            Location location;

            lock (Locker)
            {
                CachedItems.TryGetValue(locaionId, out location);
            }

            // A cache hit skips the provider entirely, so the online flag of a later call has no
            // effect once an identifier is cached.
            if (location != null)
            {
                return location;
            }

            // Two threads missing the same identifier may both query the provider; the second
            // write simply replaces the first.
            location = OnlineOfflineProviderReolver.Resolve<ILocationsProvider>(() => onlineProvider, new OnlineLocationsProvider(), new OfflineLocationsProvider()).Get(locaionId);
            
            // Null results are not cached, so a missing location is looked up again on every call.
            if (location != null)
            {
                lock (Locker)
                {
                    CachedItems[locaionId] = location;
                }
            }

            return location;
        }

        /// <summary>
        /// Clears the cache.
        /// </summary>
        public static void ClearCache()
        {
            // The cache is never cleared by this class on its own; callers must clear it whenever
            // cached locations may be stale.
            lock (Locker)
            {
                CachedItems.Clear();
            }
        }
    }
}
