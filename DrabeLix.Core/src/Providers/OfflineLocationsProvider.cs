/*
 * Answers location queries from the local LocationsManager. Nearby-location search is passed to
 * GeometryPhysicalLocationProvider with a fixed argument of 30. The instance keeps state between
 * GetNextLocation calls: a list of location IDs, keyed by the last parent ID or the last filter
 * text. Stepping to the next location uses that cached list and reloads it only when the key
 * changes.
 */
using System;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Managers;
using System.Collections.Generic;
using Cirrious.MvvmCross.Plugins.Location;

namespace DrabeLix.Core.Providers
{
	public class OfflineLocationsProvider : ILocationsProvider
	{
		private readonly LocationsManager locationsManager = new LocationsManager ();
		private readonly GeometryPhysicalLocationProvider geometryPhysicalLocationProvider = new GeometryPhysicalLocationProvider(DrabeLix.Common.Configuration.DataAccess.AssetContext.Instance.AssetConfiguration, new LocationsManager());	
		private string prevFilterText;
		private int prevLocationId;
		private List<int> locationIdsCache;

		public int GetCountByFilter (string filter)
		{
			return this.locationsManager.GetCountByFilter (filter, true);
		}

		/// <summary>
		/// In tree-view mode the id is ignored and the whole tree's count is returned.
		/// </summary>
		public int GetCountByParent (int id, bool getTreeView)
		{
			if (getTreeView) {
				return this.locationsManager.GetTreeViewCount ();
			}
			return this.locationsManager.GetCountByParent (id, true);
		}

		/// <summary>
		/// With no parent, or a parent ID of 0, this returns a new Location(0) rather than null.
		/// </summary>
		public Location GetParentLocationById (int id)
		{
			var locationParentId = this.locationsManager.GetParentLocation (id);
			if (locationParentId != null && locationParentId.ParentID != 0) {
				return this.locationsManager.Get (locationParentId.ParentID);
			}
			return new Location (0);
		}

		public List<Location> GetLocationsByTag(string value)
		{
			return locationsManager.GetLocationsByTag(value);
		}

		public List<Location> FindLocationsNearBy(MvxGeoLocation gpsCoordinates, IMvxGeoLocationWatcher watcher)
		{
			return geometryPhysicalLocationProvider.FindLocationsNearBy(gpsCoordinates, watcher, 30);
		}

		public Location Get (int id)
		{
			return this.locationsManager.Get (id);
		}

		public List<Location> GetItemsByPage (int parentId, int offset, int count, bool onlyVisibleLocations, bool getTreeView, bool compactInfo)
		{
			if (getTreeView) {
				return this.locationsManager.GetItemsTreeByPage (offset, count, onlyVisibleLocations, compactInfo);
			}
			return this.locationsManager.GetItemsByPage (parentId, offset, count, onlyVisibleLocations, compactInfo);
		}

		public List<Location> GetItemsByPage (string filter, int offset, int count, bool onlyVisibleLocations, bool compactInfo)
		{
			return this.locationsManager.GetItemsByPage (filter, offset, count, onlyVisibleLocations, compactInfo);
		}

		/// <summary>
		/// Walks up the parents, putting each parent's Name and a backslash in front, until
		/// GetParentLocation returns null. For example, Shelf under Room under Building gives
		/// "Building\Room\Shelf". The location itself contributes its CompactTitle, not its Name.
		/// </summary>
		public string LocationGetFullName (Location location)
		{
			var parentLocationManager = this.locationsManager.GetParentLocation (location.ID);
			string fullName = location.CompactTitle;
			while (parentLocationManager != null) {
				fullName = parentLocationManager.Name + "\\" + fullName;
				parentLocationManager = this.locationsManager.GetParentLocation (parentLocationManager.ID);
			}
			return fullName;
		}

		/// <summary>
		/// Marks the location for sync before saving it, and always reports true.
		/// </summary>
		public bool Update (Location location)
		{
			location.SyncState = DrabeLix.Common.Entities.Enums.SyncState.Update;
			this.locationsManager.Update (location);
			return true;
		}

		/// <summary>
		/// With no filter, the cache is keyed by parent ID. prevFilterText is cleared so that a
		/// later filtered call reloads. With a filter, prevLocationId is set to -1, which makes the
		/// next unfiltered call reload unless its parent is -1. onlyVisibleLocations is not part of
		/// the key, so changing it alone reuses the old list. Any exception gives null.
		/// </summary>
		public Location GetNextLocation(int id, string filterText, int parentLocationId, bool onlyVisibleLocations)
		{
			try {
				if (string.IsNullOrEmpty (filterText)) {
					this.prevFilterText = null;
					if (parentLocationId == this.prevLocationId && this.locationIdsCache != null && this.locationIdsCache.Count > 0) {
						return this.GetNextLocationFromCache (id);
					}
					this.prevLocationId = parentLocationId;
					this.locationIdsCache = this.locationsManager.GetLocationIds (prevLocationId , onlyVisibleLocations);
					return this.GetNextLocationFromCache (id);
				}
				this.prevLocationId = -1;
				if (this.prevFilterText == filterText && this.locationIdsCache != null && this.locationIdsCache.Count > 0) {
					return this.GetNextLocationFromCache (id);
				}
				this.prevFilterText = filterText;
				this.locationIdsCache = this.locationsManager.GetLocationIds (this.prevFilterText, onlyVisibleLocations);
				return this.GetNextLocationFromCache (id);
			}
			catch {
				return null;
			}
		}

		/// <summary>
		/// The handler is called on the calling thread, after the predictions are read.
		/// </summary>
		public void GetSearchPredictions(string filter, int resultLimit, Action<List<string>> hadler)
		{
			List<string> prediction = locationsManager.GetSearchPredictions(filter, resultLimit);
			hadler(prediction);
		}

		/// <summary>
		/// Adds/Removes the location to list of FavoriteLocations
		/// </summary>
		/// <param name="locationId">Location identifier.</param>
		public void AddRemoveToFavorits(int locationId, bool isFavorite)
		{
			locationsManager.AddRemoveFavorites (locationId, isFavorite);
		}

		/// <summary>
		/// Gets the favorit locations.
		/// </summary>
		/// <returns>The favorit locations.</returns>
		public List<Location> GetFavoritLocations()
		{
			return locationsManager.GetFavoriteLocations ();
		}

        #region private helpers

		/// <summary>
		/// Returns the location that follows id in the cached order. With cache [4, 7, 9], id 7
		/// moves to index 2, and the count check 3 &gt;= 3 passes, so location 9 is loaded. For id
		/// 9 the index becomes 3, 3 &gt;= 4 fails, and null is returned. An id not in the cache
		/// also gives null.
		/// </summary>
		private Location GetNextLocationFromCache(int id)
		{
			Location location = null;
			if (this.locationIdsCache != null) {
				var locationIndex = this.locationIdsCache.IndexOf (id);
				if (locationIndex >= 0) {
					locationIndex += 1;
					if (this.locationIdsCache.Count >= locationIndex + 1) {
						location = this.locationsManager.Get (this.locationIdsCache [locationIndex]);
					}
				}
			}
			return location;
		}

        #endregion
	}
}
