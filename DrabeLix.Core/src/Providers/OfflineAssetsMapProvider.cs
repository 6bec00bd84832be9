namespace DrabeLix.Core.Providers
{
    using System.Collections.Generic;
    using System.Linq;

    using DrabeLix.Common.Entities.Gps;
    using DrabeLix.Common.Managers;

    /// <summary>
    /// The offline assets map provider.
    /// </summary>
    public class OfflineAssetsMapProvider : IAssetsMapProvider
    {
        /// <summary>
        /// The filter.
        /// </summary>
        private readonly string filter;

        /// <summary>
        /// The asset id.
        /// </summary>
        private readonly int assetId;

        /// <summary>
        /// The location id.
        /// </summary>
        private readonly int locationId;

        /// <summary>
        /// The display type.
        /// </summary>
        private readonly AssetGpsDisplayType displayType;

        /// <summary>
        /// Initializes a new instance of the <see cref="OfflineAssetsMapProvider"/> class.
        /// </summary>
        /// <param name="displayType">
        /// The display type.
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
        public OfflineAssetsMapProvider(AssetGpsDisplayType displayType, string filter, int assetId, int locationId)
        {
            this.filter = filter;
            this.assetId = assetId;
            this.locationId = locationId;
            this.displayType = displayType;
        }

        /// <summary>
        /// The get points.
        /// </summary>
        /// <param name="mapRegion">
        /// The map region.
        /// </param>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// The <see cref="List{AssetWithGPSLocation}"/>.
        /// </returns>
        public List<AssetWithGpsLocation> GetPoints(out MapRegion mapRegion, out string message)
        {
            message = null;
            mapRegion = new MapRegion();
            // A positive asset identifier takes precedence; the filter and location are then
            // ignored.
            if (this.assetId > 0)
            {
                return new AssetsManager().GetAssetsGpsLocationById(this.assetId, this.displayType, out mapRegion, out message);
            }
            else
            {
                return this.GetPointsByLocation(this.locationId, this.filter, out mapRegion, out message);
            }
        }

        /// <summary>
        /// The get points by location.
        /// </summary>
        /// <param name="locationId">
        /// The location id.
        /// </param>
        /// <param name="filterText">
        /// The filter text.
        /// </param>
        /// <param name="mapRegion">
        /// The map region.
        /// </param>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// The <see cref="List{AssetWithGPSLocation}"/>.
        /// </returns>
        private List<AssetWithGpsLocation> GetPointsByLocation(int locationId, string filterText, out MapRegion mapRegion, out string message)
        {
            message = null;
            mapRegion = new MapRegion();

            var locationsManager = new LocationsManager();
            // Zero means the whole tree, starting from the root location.
            var rootLocation = locationId == 0
                             ? Common.Entities.Locations.Location.RootLocation
                             : locationsManager.Get(locationId);

            if (rootLocation != null)
            {
                var leafLocationIds = new Dictionary<int, int>();

                // add root location
                leafLocationIds[locationId] = locationId;
                // The starting location is always included, even when it is not a leaf.
                this.PopulateLeafLocationIDs(leafLocationIds, rootLocation.ID, rootLocation.IsLeaf);

                // find all assets in leaf locations that have GPS coordinates
                if (leafLocationIds.Count > 0)
                {
                    return new AssetsManager().GetAssetsGpsLocationByPhysicalLocationId(
                        leafLocationIds.Keys.ToList(),
                        this.displayType,
                        filterText,
                        out mapRegion,
                        out message);
                }
            }

            return new List<AssetWithGpsLocation>();
        }

        /// <summary>
        /// Populates the leaf location i ds.
        /// </summary>
        /// <param name="locationIds">
        /// The location ids.
        /// </param>
        /// <param name="locationID">
        /// The location ID.
        /// </param>
        /// <param name="isLeaf">
        /// if set to <c>true</c> [is leaf].
        /// </param>
        private void PopulateLeafLocationIDs(Dictionary<int, int> locationIds, int locationID, bool isLeaf)
        {
            int childs = 0;
            if (isLeaf)
            {
                // The dictionary acts as a set; keys and values are the same identifier, so
                // duplicates collapse.
                locationIds[locationID] = locationID;
            }
            else
            {
                // find child leaf
                foreach (var child in new LocationsManager().GetItemsIdsWithIsLeafByParent(locationID, true))
                {
                    // Depth-first recursion; one database query for each non-leaf node.
                    this.PopulateLeafLocationIDs(locationIds, child.Key, child.Value);
                    childs++;
                }

                // no child locations found, treat this location as a leaf
                if (childs == 0)
                {
                    // A non-leaf with no children still holds assets, so it is kept as a leaf.
                    locationIds[locationID] = locationID;
                }
            }
        }
    }
}
