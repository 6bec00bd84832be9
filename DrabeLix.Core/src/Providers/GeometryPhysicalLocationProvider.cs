namespace DrabeLix.Core.Providers
{
    using System.Collections.Generic;
    using System.Linq;

    using Cirrious.MvvmCross.Plugins.Location;
    using Cirrious.MvvmCross.Plugins.Location.Geometry;

    using DrabeLix.Common.CustomEntities.Asset;
    using DrabeLix.Common.Entities.Locations;
    using DrabeLix.Common.Providers;

    /// <summary>
    /// Providers for locations.
    /// </summary>
    public class GeometryPhysicalLocationProvider
    {
        /// <summary>
        /// The physical locations provider.
        /// </summary>
        private readonly IPhysicalLocationsProvider physicalLocationsProvider;

        /// <summary>
        /// The dynamic asset configuration.
        /// </summary>
        private readonly DynamicAssetConfiguration dynamicAssetConfiguration;

        /// <summary>
        /// The locker for locations cache.
        /// </summary>
        private static readonly object LocationCacheLocker = new object();

        /// <summary>
        /// Gets the location cache KD-tree.
        /// </summary>
        private readonly KDTree<Location> kdTree = new KDTree<Location>(2);

        /// <summary>
        /// The locations cache.
        /// </summary>
        private readonly Dictionary<int, Location> locationsCache = new Dictionary<int, Location>();

        /// <summary>
        /// The initialized.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryPhysicalLocationProvider"/> class.
        /// </summary>
        /// <param name="assetConfiguration">
        /// The asset configuration.
        /// </param>
        /// <param name="physicalLocationsProvider">
        /// The physical locations provider.
        /// </param>
        public GeometryPhysicalLocationProvider(DynamicAssetConfiguration assetConfiguration, IPhysicalLocationsProvider physicalLocationsProvider)
        {
            this.physicalLocationsProvider = physicalLocationsProvider;
            this.dynamicAssetConfiguration = assetConfiguration;
        }

        /// <summary>
        /// The initialize cache.
        /// </summary>
        public void InitializeCache()
        {
            // Building the tree happens at most once per instance; later calls return at once.
            if (this.initialized)
            {
                return;
            }

            // Without auto-inventory the tree stays empty and initialized stays false, so a later
            // call checks the configuration again.
            if (!this.dynamicAssetConfiguration.AutoInventory)
            {
                return;
            }

            // get coordinates for the locations that have coordinates
            var locationsWithGpsCoordinates = this.physicalLocationsProvider.GetAllLightWeightLocationsWithGpsCoordinates();
            if (locationsWithGpsCoordinates != null)
            {
                // foreach location with coordinates( latitude/longitude )
                foreach (var location in locationsWithGpsCoordinates)
                {
                    // add a point at the latitude/longitude (degrees) location on the surface.
                    this.kdTree.Add(location, new[] { location.Latitude, location.Longitude });
                }
            }

            // Set only after every point is added.
            this.initialized = true;
        }

        /// <summary>
        /// Find near by location, but only if there is only one such location.
        /// if several locaions found, return null( no locaion can be identified ).
        /// </summary>
        /// <param name="watcher">
        /// The watcher.
        /// </param>
        /// <param name="maxBleRangingRadius">
        /// The max ble ranging radius.
        /// </param>
        /// <param name="neighbors">
        /// The neighbors.
        /// </param>
        /// <param name="farNeighbor">
        /// The far neighbor.
        /// </param>
        /// <param name="gpsCoordinates">
        /// The gps coordinates.
        /// </param>
        /// <returns>
        /// The <see cref="Location"/>.
        /// </returns>
        public Location FindLocationNearBy(IMvxGeoLocationWatcher watcher, int maxBleRangingRadius, out List<Location> neighbors, out Location farNeighbor, out MvxGeoLocation gpsCoordinates)
        {
            neighbors = null;
            farNeighbor = null;
            // Position comes from the watcher base class's last fix, not from the watcher passed
            // in, which is used only by the neighbor helper.
            gpsCoordinates = MvxBaseGeoLocationWatcher.LastGeoLocation;

            if (gpsCoordinates == null || gpsCoordinates.IsValid() == false)
            {
                return null;
            }

            // The three nearest tree points are taken as candidates, then filtered by real range
            // in the helper.
            var nearest = this.kdTree.NearestNeighbors(3, new[] { gpsCoordinates.Coordinates.Latitude, gpsCoordinates.Coordinates.Longitude });
            if (nearest == null)
            {
                return null;
            }

            var clonedLocations = new List<Location>();
            foreach (var item in nearest.Select(item => item.Value))
            {
                // Tree entries are lightweight copies; full locations are loaded and cached before
                // filtering.
                clonedLocations.Add(this.GetOriginalLocation(item));
            }

            neighbors = GeoLocationHelper.FindNeigbors(clonedLocations, gpsCoordinates.Coordinates, watcher, false, maxBleRangingRadius, out farNeighbor);
            // Zero or several neighbors in range give null, because the location cannot be told
            // apart.
            if (neighbors != null && neighbors.Count == 1)
            {
                return neighbors[0];
            }

            return null;
        }

        /// <summary>
        /// The find locations near by.
        /// </summary>
        /// <param name="gpsCoordinates">
        /// The gps coordinates.
        /// </param>
        /// <param name="watcher">
        /// The watcher.
        /// </param>
        /// <param name="minGpsAccuracyAllowed">
        /// The min gps accuracy allowed.
        /// </param>
        /// <returns>
        /// The <see cref="List{Location}"/>.
        /// </returns>
        public List<Location> FindLocationsNearBy(MvxGeoLocation gpsCoordinates, IMvxGeoLocationWatcher watcher, int minGpsAccuracyAllowed)
        {
            var result = new List<Location>();
            if (gpsCoordinates == null || gpsCoordinates.IsValid() == false)
            {
                return result;
            }

            // Candidates come from the provider's query using the fix's accuracy, not from the
            // tree, so this works without InitializeCache.
            var closestLocations = this.physicalLocationsProvider.FindClosestLocations(gpsCoordinates.Coordinates.Latitude, gpsCoordinates.Coordinates.Longitude, gpsCoordinates.Coordinates.Accuracy);
            if (closestLocations == null || closestLocations.Count == 0)
            {
                return result;
            }

            Location farNeighbor; // not used here
            result.AddRange(
                GeoLocationHelper.FindNeigbors(
                    closestLocations,
                    gpsCoordinates.Coordinates,
                    watcher,
                    true,
                    minGpsAccuracyAllowed,
                    out farNeighbor));

            // Closest first.
            return result.OrderBy(l => l.DistanceInMeters).ToList();
        }
        
        /// <summary>
        /// The get original location.
        /// </summary>
        /// <param name="lightWeightLocation">
        /// The light weight location.
        /// </param>
        /// <returns>
        /// The <see cref="Location"/>.
        /// </returns>
        private Location GetOriginalLocation(Location lightWeightLocation)
        {
            Location result = null;
            if (lightWeightLocation != null)
            {
                bool exist;
                // The lock is static while the cache belongs to each instance, so all instances
                // share one lock; it is held only around dictionary access.
                lock (LocationCacheLocker)
                {
                    exist = this.locationsCache.TryGetValue(lightWeightLocation.ID, out result);
                }

                if (!exist)
                {
                    // A null result is not cached and will be fetched again next time.
                    result = this.physicalLocationsProvider.Get(lightWeightLocation.ID);
                    if (result != null)
                    {
                        lock (LocationCacheLocker)
                        {
                            this.locationsCache[lightWeightLocation.ID] = result;
                        }
                    }
                }
            }

            return result;
        }
    }
}
