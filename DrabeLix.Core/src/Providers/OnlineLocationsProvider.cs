/*
 * Answers location queries from the server and makes each asynchronous LocationsManager call
 * blocking. Each call creates a ManualResetEvent that the callback sets, and the method waits on
 * it with no timeout before returning what the callback stored. Responses become Location objects
 * through LocationConverter; a null response or null item list yields an empty list or null.
 * Nearby search, search predictions and favorites have no server call here and return empty
 * results or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DrabeLix.Client;
using DrabeLix.Common.Converters;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Client.Managers;
using Cirrious.MvvmCross.Plugins.Location;
using DrabeLix.Common.Entities.Synchronization;

namespace DrabeLix.Core.Providers
{
    public class OnlineLocationsProvider : ILocationsProvider, IOnlineProvider
    {
        private readonly LocationsManager locationsManager = AppServiceInfo.Instance.AssetCenterClient.LocationsManager;

        /// <summary>
        /// Returns the server's ItemsCount for locations matching the filter. The local stays 0
        /// until the callback assigns it.
        /// </summary>
        public int GetCountByFilter(string filter)
        {
            var request = new CountByFilterRequest {Filter = filter};

            ManualResetEvent waitHandle = new ManualResetEvent(false);
            int result = 0;

            locationsManager.GetCountByFilter(request, r =>
               {
                   result = r.ItemsCount;
                   waitHandle.Set();
               });

            waitHandle.WaitOne();
            return result;
        }

        /// <summary>
        /// getTreeView is not sent; only the parent ID goes into the request.
        /// </summary>
        public int GetCountByParent(int id, bool getTreeView)
        {
            var request = new CountByParentRequest {ParentId = id};

            ManualResetEvent waitHandle = new ManualResetEvent(false);
            int result = 0;

            locationsManager.GetCountByParent(request, r =>
                {
                    result = r.ItemsCount;
                    waitHandle.Set();
                });

            waitHandle.WaitOne();
            return result;
        }

        public List<Location> GetLocationsByTag(string value)
        {
            // IsEpc is fixed to false for every lookup made through this method.
            LocationsByTagRequest request = new LocationsByTagRequest
            {
                Tag = value,
                IsEpc = false
            };

            ManualResetEvent waitHandle = new ManualResetEvent(false);
            List<Location> result = new List<Location>();

            locationsManager.GetLocationsByTag(request, r =>
                {
                    if (r != null && r.Items != null)
                    {
                        foreach (var location in r.Items)
                        {
                            result.Add(LocationConverter.ToLocation(location));
                        }
                    }

                    waitHandle.Set();
                });

            waitHandle.WaitOne();
            return result;
        }

        /// <summary>
        /// The coordinates and watcher are not used; the result is always an empty list.
        /// </summary>
        public List<Location> FindLocationsNearBy(MvxGeoLocation gpsCoordinates, IMvxGeoLocationWatcher watcher)
        {
            return new List<Location>();
        }

        /// <summary>
        /// Only the first returned item is converted. An empty or missing item list leaves the
        /// result null.
        /// </summary>
        public Location GetParentLocationById(int id)
        {
            LocationsByIdRequest request = new LocationsByIdRequest
            {
                Id = id
            };

            ManualResetEvent waitHandle = new ManualResetEvent(false);
            Location result = null;

            locationsManager.GetParentLocationById(request, r =>
            {
                if (r != null && r.Items != null)
                {
                    foreach (var location in r.Items)
                    {
                        result = LocationConverter.ToLocation(location);
                        break;
                    }
                }

                waitHandle.Set();
            });

            waitHandle.WaitOne();
            return result;
        }

        /// <summary>
        /// Works like GetParentLocationById but calls locationsManager.Get with the same request
        /// shape.
        /// </summary>
        public Location Get(int id)
        {
            LocationsByIdRequest request = new LocationsByIdRequest
            {
                Id = id
            };

            ManualResetEvent waitHandle = new ManualResetEvent(false);
            Location result = null;

            locationsManager.Get(request, r =>
            {
                if (r != null && r.Items != null)
                {
                    foreach (var location in r.Items)
                    {
                        result = LocationConverter.ToLocation(location);
                        break;
                    }
                }

                waitHandle.Set();
            });

            waitHandle.WaitOne();
            return result;
        }

        /// <summary>
        /// Pages the children of parentId; offset and count go to the server unchanged. getTreeView
        /// and compactInfo are not sent.
        /// </summary>
        public List<Location> GetItemsByPage(int parentId, int offset, int count, bool onlyVisibleLocations, bool getTreeView, bool compactInfo)
        {
            CompactLocationsRequest request = new CompactLocationsRequest
                    {
                        ParentID = parentId,
                        Offset = offset,
                        Count = count,
                        OnlySelectedLocations = onlyVisibleLocations,
                    };

            ManualResetEvent waitHandle = new ManualResetEvent(false);
            List<Location> result = new List<Location>();

            locationsManager.GetItemsByPage(request, r =>
                {
                    if (r != null && r.Items != null)
                    {
                        foreach (var location in r.Items)
                        {
                            result.Add(LocationConverter.ToLocation(location));
                        }
                    }

                    waitHandle.Set();
                });

            waitHandle.WaitOne();
            return result;
        }

        /// <summary>
        /// This overload pages by filter text instead of by parent. compactInfo is not sent.
        /// </summary>
        public List<Location> GetItemsByPage(string filter, int offset, int count, bool onlyVisibleLocations, bool compactInfo)
        {
            CompactLocationsRequest request = new CompactLocationsRequest
            {
                Filter = filter,
                Offset = offset,
                Count = count,
                OnlySelectedLocations = onlyVisibleLocations,
            };

            ManualResetEvent waitHandle = new ManualResetEvent(false);
            List<Location> result = new List<Location>();

            locationsManager.GetItemsByPage(request, r =>
                {
                    if (r != null && r.Items != null)
                    {
                        foreach (var location in r.Items)
                        {
                            result.Add(LocationConverter.ToLocation(location));
                        }
                    }

                    waitHandle.Set();
                });

            waitHandle.WaitOne();
            return result;
        }

        /// <summary>
        /// A null location yields an empty string instead of a null name.
        /// </summary>
        public string LocationGetFullName(Location location)
        {
            if (location != null)
            {
                return location.FullName;
            }

            return String.Empty;
        }

        /// <summary>
        /// Only the ID and the Upc, Epc and VatBeaconID fields are sent, so other changes on the
        /// location do not reach the server. The server's Success flag is returned.
        /// </summary>
        public bool Update(Location location)
        {
            UpdateLocationRequest request = new UpdateLocationRequest
            {
                Id = location.ID,
                Upc = location.Upc,
                Epc = location.Epc,
                VatBeaconID = location.VatBeaconID
            };

            ManualResetEvent waitHandle = new ManualResetEvent(false);
            bool success = false;

            locationsManager.UpdateUpcEpc(request, r =>
                {
                    success = r.Success;
                    waitHandle.Set();
                });

            waitHandle.WaitOne();
            return success;
        }

        /// <summary>
        /// This does nothing, and the handler is never invoked.
        /// </summary>
        public void GetSearchPredictions(string filter, int resultLimit, Action<List<string>> hadler){ }

        /// <summary>
        /// Favorites are kept in the local database and reach the server with the next
        /// synchronization; the server offers no call for them, so online there are none.
        /// </summary>
        public void AddRemoveToFavorits(int locationId, bool isFavorite) { }

        /// <summary>
        /// Online there are no favorites, so this returns a new empty list.
        /// </summary>
        public List<Location> GetFavoritLocations()
        {
            return new List<Location>();
        }
    }
}
