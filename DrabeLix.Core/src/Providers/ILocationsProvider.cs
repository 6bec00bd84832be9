/*
 * Provides location queries and updates: counts by filter or by parent, lookups by tag, ID, parent
 * or nearby GPS position, paged lists, full names, search predictions through a callback, and
 * favorites.
 */
using System.Collections.Generic;
using Cirrious.MvvmCross.Plugins.Location;
using DrabeLix.Common.Entities.Locations;

namespace DrabeLix.Core.Providers
{
    public interface ILocationsProvider
    {
        int GetCountByFilter(string filter);

        int GetCountByParent(int id, bool getTreeView);

        List<Location> GetLocationsByTag(string value);

        List<Location> FindLocationsNearBy(
            MvxGeoLocation gpsCoordinates,
            IMvxGeoLocationWatcher watcher);

        Location GetParentLocationById(int id);

        Location Get(int id);

        /// <summary>
        /// There are two paging overloads, one by parent ID and one by filter text. Both take an
        /// offset and a count plus flags for visible-only and compact results, and only the parent
        /// overload adds a tree-view flag.
        /// </summary>
        List<Location> GetItemsByPage(int parentId, int offset, int count, bool onlyVisibleLocations, bool getTreeView, bool compactInfo);

        List<Location> GetItemsByPage(string filter, int offset, int count, bool onlyVisibleLocations, bool compactInfo);

        string LocationGetFullName(Location location);

        bool Update(Location location);

        void GetSearchPredictions(string filter, int resultLimit, System.Action<List<string>> hadler);

        void AddRemoveToFavorits(int locationId, bool isFavorite);

        List<Location> GetFavoritLocations();
    }
}
