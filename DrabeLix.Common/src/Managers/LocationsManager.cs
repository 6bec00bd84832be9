/*
 * Keeps the local SQLite cache of locations, a tree linked by ParentID and Level, and serves it to
 * lists, searches, tag and GPS lookups, and sync. Almost every public method takes the shared
 * DbLocker lock, opens its own connection, runs one statement and maps the rows through GetItem or
 * GetLightWeightItem. Selection works in two steps: SetLocationSelectionState and
 * CheckAllChildLocations write Sys_IsSelected, and GetLocationSelectionState and
 * GetSelectedLocations read it back. Sync relies on the SyncState column: writes can flag rows for
 * upload, then GetChangedItems reads them and ResetModificationState clears them.
 * ApplyIncrementalChanges merges rows from a database attached as inc_db.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Configuration.DataAccess;
using ConfigurationManager = DrabeLix.Common.Configuration.ConfigurationManager;
using DrabeLix.Common.Configuration.DataAccess.CustomEntities;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Entities.Locations.Data;
using DrabeLix.Common.Extensions;
using DrabeLix.Common.Providers;
using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Managers
{
    /// <summary>
    /// Visibility is stored as a LocationSelectionState in the Visible column, and most read
    /// queries count a row as visible when Visible is Selected or PartiallySelected. Sys_IsSelected
    /// holds the user's current selection in the same enum. Methods that call other public methods
    /// while they hold DbLocker, such as GetChildLocations, depend on C# lock being re-entrant on
    /// the same thread.
    /// </summary>
    public class LocationsManager : ManagerBase, IPhysicalLocationsProvider
    {
        /// <summary>
        /// Liefert alle Standorte.
        /// </summary>
        public IEnumerable<Location> GetItems()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Rows are mapped by the generic ExecuteQuery<Location> and not by GetItem, so
                    // the dynamic custom properties that GetItem fills are not loaded here.
                    var cmd = connection.CreateCommand("select * from Locations");
                    var result = cmd.ExecuteQuery<Location>();
                    return (result);
                }
            }
        }

        /// <summary>
        /// Liefert einen Standort zurück
        /// </summary>
        /// <param name="id"></param>
        /// <returns>null wenn keinen Standort mit der ID gefunden wurde</returns>
        public Location Get(int id)
        {
            // Holds DbLocker for the whole lookup and hands the connection it opens to the
            // overload below.
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    return Get(connection, id);
                }
            }
        }

        /// <summary>
        /// Takes no lock and does not dispose the connection. The caller owns both, which lets a
        /// lookup run inside a connection or transaction the caller already has open. The result is
        /// null when no row has the given ID.
        /// </summary>
        public Location Get(ISQLiteConnection connection, int id)
        {
            var cmd = connection.CreateCommand("select * from Locations where ID = @ID");
            cmd.Bind("@ID", id);
            // The untyped ExecuteQuery returns rows as column-name dictionaries, which GetItem
            // needs for its per-column ContainsKey checks and for loading dynamic properties.
            var result = cmd.ExecuteQuery("Locations");

            return (from location in result
                select GetItem(location)).FirstOrDefault();
        }

        /// <summary>
        /// Fügt einem Standort im lokalen Cache hinzu.
        /// Wenn der Standort bereits vorhanden ist wird eine Exception geworfen.
        /// </summary>
        /// <param name="item"></param>
        public void Add(Location item)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // The insert fails on a duplicate ID, which is the exception the summary
                    // describes. The statement lists Sys_IsSelected, SortOrder, the GPS columns,
                    // DiagramLayout and the server asset counts only where the dynamic-property
                    // converter adds them.
                    var cmd = connection.CreateCommand("insert into Locations (ID, Name, CompactTitle, ParentID, Level, Upc, Epc, VatBeaconID, IsLeaf, Visible, SyncState, IsWarehouse, NotAllowedAssetFields, ReadOnlyAssetFields, ReadOnly, AddAssetAllowed, ModifyAssetAllowed, IsFavorite) values (@ID, @Name, @CompactTitle, @ParentID, @Level, @Upc, @Epc, @VatBeaconID, @IsLeaf, @Visible, @SyncState, @IsWarehouse, @NotAllowedAssetFields, @ReadOnlyAssetFields, @ReadOnly, @AddAssetAllowed, @ModifyAssetAllowed, @IsFavorite)");
                    cmd.Bind("@ID", item.ID);
                    cmd.Bind("@Name", StringToDBValue(item.Name));
                    cmd.Bind("@CompactTitle", StringToDBValue(item.CompactTitle));
                    cmd.Bind("@ParentID", item.ParentID);
                    cmd.Bind("@Level", item.Level);
                    cmd.Bind("@Upc", StringToDBValue(item.Upc));
                    cmd.Bind("@Epc", StringToDBValue(item.Epc));
                    cmd.Bind("@VatBeaconID", StringToDBValue(item.VatBeaconID));
                    cmd.Bind("@IsLeaf", BoolToDBValue(item.IsLeaf));
                    // IsWarehouse is always written as false. The value on the item is not read.
                    cmd.Bind("@IsWarehouse", BoolToDBValue(false));
                    cmd.Bind("@Visible", item.Visible);
                    cmd.Bind("@SyncState", item.SyncState);
                    cmd.Bind("@NotAllowedAssetFields", item.NotAllowedAssetFields);
                    cmd.Bind("@ReadOnlyAssetFields", item.ReadOnlyAssetFields);
                    cmd.Bind("@ReadOnly", item.ReadOnly);
                    cmd.Bind("@AddAssetAllowed", item.AddAssetAllowed);
                    cmd.Bind("@ModifyAssetAllowed", item.ModifyAssetAllowed);
                    cmd.Bind("@IsFavorite", item.IsFavorite);

                    // Adds the columns and parameters for the dynamic custom properties configured
                    // in LocationContext. It must run after the fixed binds and before the
                    // statement executes.
                    DynamicPropertyDbConverter.AddParameters(LocationContext.Instance.LocationConfiguration, cmd, item);

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Aktualisiert einen Standort im lokalen Cache.
        /// </summary>
        /// <param name="item"></param>
        public void Update(Location item)
        {
            // Checks the live schema for a ModificationTime column so that one update statement
            // works on databases with and without it. This check runs outside DbLocker.
            var dbManager = new DatabaseManager();

            var exists = dbManager.GetTableColumns("Locations").Any(column => column.ColumnName == "ModificationTime");
            // IsFavorite is not part of this update, so a change to an item's favorite flag is
            // only stored through AddRemoveFavorites. The {0} placeholder sits just before the
            // WHERE clause.
            var query = "update Locations set Name = @Name, CompactTitle = @CompactTitle, ParentID = @ParentID, Level = @Level, Upc = @Upc, Epc = @Epc, VatBeaconID = @VatBeaconID, IsLeaf = @IsLeaf, Visible = @Visible, SyncState = @SyncState, NotAllowedAssetFields = @NotAllowedAssetFields, ReadOnlyAssetFields = @ReadOnlyAssetFields, ReadOnly = @ReadOnly, AddAssetAllowed = @AddAssetAllowed, ModifyAssetAllowed = @ModifyAssetAllowed {0} where ID = @ID";

            // If the column exists, {0} becomes ",ModificationTime=@ModificationTime". Otherwise
            // it becomes empty and the statement ends at "ModifyAssetAllowed = @ModifyAssetAllowed
            // where ID = @ID".
            query = string.Format(query, exists ? string.Format(",{0}=@{0}", "ModificationTime") : string.Empty);

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(query);
                    cmd.Bind("@ID", item.ID);
                    cmd.Bind("@Name", StringToDBValue(item.Name));
                    cmd.Bind("@CompactTitle", StringToDBValue(item.CompactTitle));
                    cmd.Bind("@ParentID", item.ParentID);
                    cmd.Bind("@Level", item.Level);
                    cmd.Bind("@Upc", StringToDBValue(item.Upc));
                    cmd.Bind("@Epc", StringToDBValue(item.Epc));
                    cmd.Bind("@VatBeaconID", StringToDBValue(item.VatBeaconID));
                    cmd.Bind("@IsLeaf", BoolToDBValue(item.IsLeaf));
                    cmd.Bind("@Visible", item.Visible);
                    cmd.Bind("@SyncState", item.SyncState);
                    cmd.Bind("@NotAllowedAssetFields", item.NotAllowedAssetFields);
                    cmd.Bind("@ReadOnlyAssetFields", item.ReadOnlyAssetFields);
                    cmd.Bind("@ReadOnly", item.ReadOnly);
                    cmd.Bind("@AddAssetAllowed", item.AddAssetAllowed);
                    cmd.Bind("@ModifyAssetAllowed", item.ModifyAssetAllowed);

                    if (exists)
                    {
                        // Only bound when the placeholder was filled, so the set of parameters
                        // always matches the SQL text. The time stored is UTC.
                        cmd.Bind(string.Format("@{0}", "ModificationTime"), DateTime.UtcNow);
                    }

                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void AddRemoveFavorites(int locationId, bool isFavorite)
        {
            // Besides the flag, the row's SyncState is set so the change is picked up by
            // GetChangedItems on the next upload.
            const string query = "update Locations set IsFavorite = @IsFavorite, SyncState = @SyncState where ID = @ID";

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(query);
                    cmd.Bind("@ID", locationId);
                    cmd.Bind("@IsFavorite", BoolToDBValue(isFavorite));
                    // Any earlier SyncState on the row is overwritten, and the row is queued for
                    // upload even if IsFavorite did not actually change.
                    cmd.Bind("@SyncState", SyncState.RowShallBeTransferredToTheServer);

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Liefert alle Standorte zurück, die als Favorit markiert sind.
        /// </summary>
        /// <returns></returns>
        public List<Location> GetFavoriteLocations()
        {
            var result = new List<Location>();

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Matches only rows stored as 1, so a favorite flag saved in any other form is
                    // not returned.
                    var cmd =
                        connection.CreateCommand("select * from Locations where IsFavorite = 1");

                    var locations = cmd.ExecuteQuery("Locations");
                    result.AddRange(from location in locations
                        select GetItem(location));
                }
            }

            return result;
        }

        /// <summary>
        /// Löscht einen Standort aus dem lokalen Cache.
        /// </summary>
        /// <param name="id"></param>
        public void Remove(int id)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Only the location row is deleted. Assets that point to it and child
                    // locations that name it as ParentID stay as they are. RemoveWithAssets and
                    // RemoveAndClearReferences also handle the assets.
                    var cmd = connection.CreateCommand("delete from Locations where ID = @ID");
                    cmd.Bind("@ID", id);

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Löscht alle Standorte aus dem lokalen Cache.
        /// </summary>
        public void Clear()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Removes every row, including any quarantine row with ID -1 that the paging
                    // methods append.
                    var cmd = connection.CreateCommand("delete from Locations");
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Löscht ein Standort und alle seine Inventar Assets aus dem lokalen Cache.
        /// </summary>
        public void RemoveWithAssets(int id)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Both deletes run in one SqlTransaction and are committed together by the
                    // single Commit call at the end.
                    using (var transaction = new SqlTransaction(connection))
                    {
                        // Assets of the location are deleted before the location row, so at no
                        // point inside the transaction do assets point to a deleted location. Only
                        // direct assets are removed. Child locations and their assets are not
                        // touched.
                        var cmd1 = connection.CreateCommand("delete from Assets where LocationID = @ID");
                        cmd1.Bind("@ID", id);
                        cmd1.ExecuteNonQuery();

                        var cmd = connection.CreateCommand("delete from Locations where ID = @ID");
                        cmd.Bind("@ID", id);
                        cmd.ExecuteNonQuery();

                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Löscht einen Standort und entfernt von allen Inventar Assets des Standortes die Zuweisung.
        /// </summary>
        public void RemoveAndClearReferences(int id)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    using (var transaction = new SqlTransaction(connection))
                    {
                        // Assets are kept but detached. Both the current LocationID and
                        // PrevLocationID are set to NULL wherever they point to the deleted ID,
                        // and then the location row itself is removed in the same transaction.
                        var cmd1 = connection.CreateCommand(
                            "update assets set LocationID = NULL where LocationID = @ID");
                        cmd1.Bind("@ID", id);
                        cmd1.ExecuteNonQuery();

                        var cmd1b = connection.CreateCommand(
                            "update assets set PrevLocationID = NULL where PrevLocationID = @ID");
                        cmd1b.Bind("@ID", id);
                        cmd1b.ExecuteNonQuery();

                        var cmd = connection.CreateCommand("delete from Locations where ID = @ID");
                        cmd.Bind("@ID", id);

                        cmd.ExecuteNonQuery();

                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Liefert den übergeordneten Standort.
        /// </summary>
        /// <param name="locationId"></param>
        /// <returns>null wenn keinen übergeorneten Standort mit der ID gefunden wurde</returns>
        public Location GetParentLocation(int locationId)
        {
            // ID 0 is treated as the virtual root above the top-level locations, so it has no
            // parent.
            if (locationId == 0)
            {
                return null;
            }

            // Two lookups: first the location itself, then the row named by its ParentID. For a
            // top-level location, ParentID is normally 0, and the result is null unless some row
            // has ID 0.
            var currentLocation = Get(locationId);
            return Get(currentLocation.ParentID);
        }

        /// <summary>
        /// Liefert alle ausgewählten Standorte.
        /// </summary>
        public List<Location> GetSelectedLocations()
        {
            var result = new List<Location>();

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // A location counts as selected when it is fully or partly selected. Rows
                    // whose Sys_IsSelected is NULL or NotSelected are left out.
                    var cmd =
                        connection.CreateCommand(
                            "select * from locations where (Sys_IsSelected = @Selected or Sys_IsSelected = @PartiallySelected)");
                    cmd.Bind("@Selected", LocationSelectionState.Selected);
                    cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);

                    var locations = cmd.ExecuteQuery("Locations");
                    result.AddRange(from location in locations
                        select GetItem(location));
                }
            }

            return result;
        }

        public int GetCountByFilter(string filter, bool onlyVisibleLocations)
        {
            // The filter is wrapped in % on both sides, so it matches anywhere in Name or
            // CompactTitle, ignoring case. Any % or _ inside the filter also acts as a LIKE
            // wildcard.
            var query = "select count(*) from Locations where (Name LIKE @filter COLLATE NOCASE or CompactTitle LIKE @filter COLLATE NOCASE) ";

            if (onlyVisibleLocations)
            {
                // Only with onlyVisibleLocations are the visibility parameters added. The matching
                // binds below are guarded by the same flag, so the SQL and the bound parameters
                // stay in step.
                query += " and (Visible = @Selected or Visible = @PartiallySelected)";
            }

            query += " COLLATE NOCASE";

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(query);

                    // For example, the filter "hall" is bound as "%hall%" and counts both "Hall 2"
                    // and "Main hallway".
                    cmd.Bind("@filter", string.Format("%{0}%", filter));

                    if (onlyVisibleLocations)
                    {
                        cmd.Bind("@Selected", LocationSelectionState.Selected);
                        cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);
                    }

                    return DBValueToInt(cmd.ExecuteScalar<int>());
                }
            }
        }

        public List<Location> GetLocationsByTag(string tag)
        {
            var results = new List<Location>();

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // One scanned code is checked against the EPC, UPC and beacon ID columns at
                    // once, ignoring case. Only visible locations can match. Several rows can be
                    // returned if the same code is stored on more than one location.
                    const string query = @"select * 
from Locations 
where (Epc = @tag COLLATE NOCASE or 
       Upc = @tag COLLATE NOCASE or 
       VatBeaconID = @tag COLLATE NOCASE)
    and (Visible = @Selected or Visible = @PartiallySelected)";

                    var cmd = connection.CreateCommand(query);
                    cmd.Bind("@tag", tag);
                    cmd.Bind("@Selected", LocationSelectionState.Selected);
                    cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);

                    var locations = cmd.ExecuteQuery("Locations");
                    results.AddRange(from location in locations
                                     select GetItem(location));
                }
            }

            return results;
        }

        public List<Location> FindClosestLocations(double latitude, double longitude, double accuracy)
        {
            var results = new List<Location>();

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Distance is the squared difference in degrees, (dLat² + dLon²), which is
                    // enough for sorting. No square root or earth radius is applied. Rows outside
                    // a ±0.3 degree box around the point are dropped first. For example, a device
                    // at (48.10, 11.50) and a location at (48.20, 11.60) give differences of 0.1
                    // each, which is inside the box, and Distance = 0.01 + 0.01 = 0.02. The 20
                    // closest rows are returned, nearest first.
                    const string query = @"select *, ((@Latitude - VatLatitude) * (@Latitude - VatLatitude) + (@Longitude - VatLongitude ) * (@Longitude - VatLongitude)) as Distance 
from Locations 
where VatLatitude is not null and VatLongitude is not null and Abs(@Latitude - VatLatitude)<0.3 and Abs(@Longitude - VatLongitude)<0.3 and 
(Visible = @Selected or Visible = @PartiallySelected) 
order by Distance
LIMIT 20";
                    
                    var cmd = connection.CreateCommand(query);

                    // The coordinates are bound as decimals after conversion from double. The
                    // accuracy argument does not enter the query.
                    cmd.Bind("@Latitude", Convert.ToDecimal(latitude));
                    cmd.Bind("@Longitude", Convert.ToDecimal(longitude));
                    cmd.Bind("@Selected", LocationSelectionState.Selected);
                    cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);

                    var locations = cmd.ExecuteQuery("Locations");
                    results.AddRange(from location in locations
                        select GetItem(location));
                }
            }

            return results;
        }

        public List<Location> GetAllLightWeightLocationsWithGpsCoordinates()
        {
            // Reads the location configuration so that, when assets may only sit on leaf
            // locations, only leaves are offered as GPS targets.
            var AssetsInAnyLocationLevelAllowed =
                ConfigurationManager.Instance.ApplicationConfiguration.LocationConfiguration
                    .AssetsInAnyLocationLevelAllowed;

            string locationLevelFilter = string.Empty;
            if (!AssetsInAnyLocationLevelAllowed)
            {
                locationLevelFilter = "and IsLeaf = 1 ";
            }

            var results = new List<Location>();

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Only ID and the two coordinates are selected, which is the shape
                    // GetLightWeightItem expects. The {0} slot takes either nothing or "and IsLeaf
                    // = 1".
                    string queryTemplate = @"select ID, VatLatitude, VatLongitude
from Locations 
where VatLatitude is not null and VatLongitude is not null {0} and (Visible = @Selected or Visible = @PartiallySelected)";
                    var query = string.Format(queryTemplate, locationLevelFilter);
                    var cmd = connection.CreateCommand(query);

                    cmd.Bind("@Selected", LocationSelectionState.Selected);
                    cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);

                    var locations = cmd.ExecuteQuery("Locations");
                    foreach (var location in locations)
                    {
                        results.Add(GetLightWeightItem(location));
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Liefert die Anzahl an geänderten Standorten.
        /// </summary>
        /// <returns></returns>
        public int GetChangedCount()
        {
            var result = 0;
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd =
                        connection.CreateCommand("select count(*) from Locations where SyncState = 1");

                    result = DBValueToInt(cmd.ExecuteScalar<int>());
                }
            }


            return result;
        }

        /// <summary>
        /// Returns pending-upload rows in ascending ID order, starting at firstResultId and
        /// returning at most maxResults rows. To page through them, a caller can pass one more than
        /// the last ID it received.
        /// </summary>
        public IEnumerable<Location> GetChangedItems(int firstResultId, int maxResults)
        {
            var results = new List<Location>();
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // maxResults is joined into the SQL text as a number rather than bound as a
                    // parameter. A negative value acts as no limit in SQLite.
                    var cmd =
                        connection.CreateCommand(
                            "select * from Locations where ID>=@ID and SyncState = @SyncState order by ID LIMIT " +
                            maxResults);
                    cmd.Bind("@ID", firstResultId);
                    cmd.Bind("@SyncState", SyncState.RowShallBeTransferredToTheServer);

                    var locations = cmd.ExecuteQuery("Locations");
                    results.AddRange(from location in locations
                        select GetItem(location));
                }
            }

            return results;
        }

        public bool HasItems()
        {
            int result = 0;
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd =
                        connection.CreateCommand("select count(*) from Locations");

                    // Unlike the other counts, the raw scalar is used here without DBValueToInt.
                    result = cmd.ExecuteScalar<int>();
                }
            }

            return result > 0;
        }

        /// <summary>
        /// Resetet die Synchronisations Flags nachdem die Daten zum Server gesendet wurden.
        /// </summary>
        public void ResetModificationState()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Call this only after the upload has succeeded. Every row with SyncState 1
                    // goes back to 0, including rows that were flagged after GetChangedItems read
                    // them.
                    var cmd =
                        connection.CreateCommand(
                            "update Locations set SyncState = 0 where SyncState = 1");

                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void ResetSelectionState(bool onlyVisibleLocations)
        {
            // With onlyVisibleLocations, every location is set to NotSelected. Without it, each
            // row's selection is copied from its Visible value, so the visible set becomes the
            // selection again.
            if (onlyVisibleLocations)
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        var cmd =
                            connection.CreateCommand(
                                "update Locations set Sys_IsSelected = @IsSelected where Sys_IsSelected <> @IsSelected");
                        cmd.Bind("@IsSelected", LocationSelectionState.NotSelected);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            else
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        var cmd =
                            connection.CreateCommand(
                                "update Locations set Sys_IsSelected = Visible where Sys_IsSelected <> Visible");
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Liefert die Anzahl an Standorten.
        /// </summary>
        /// <returns></returns>
        public int GetCount()
        {
            var result = 0;
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd =
                        connection.CreateCommand("select count(*) from Locations");

                    result = cmd.ExecuteScalar<int>();
                }
            }

            return result;
        }

        public int GetCountByParent(int parentId, bool onlyVisibleLocations)
        {
            // The full query with the visibility filter is the default. It is swapped for the
            // unfiltered one when onlyVisibleLocations is false, and the visibility binds below
            // are skipped in that case.
            string query =
                "select count(*) from Locations where ParentID = @ParentID and (Visible = @Selected or Visible = @PartiallySelected)";
            if (onlyVisibleLocations == false)
            {
                query = "select count(*) from Locations where ParentID = @ParentID";
            }

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(query);
                    if (onlyVisibleLocations)
                    {
                        cmd.Bind("@Selected", LocationSelectionState.Selected);
                        cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);
                    }
                    cmd.Bind("@ParentID", parentId);

                    return DBValueToInt(cmd.ExecuteScalar<int>());
                }
            }
        }

        /// <summary>
        /// Liefert die Anzahl an Standorten.
        /// </summary>
        /// <returns></returns>
        public int GetTreeViewCount()
        {
            // Despite the matching summary on GetCount, this counts only visible rows (Selected or
            // PartiallySelected). GetCount counts every row.
            var query = "select count(*) from Locations where (Visible = @Selected or Visible = @PartiallySelected)"; 

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(query);

                    cmd.Bind("@Selected", LocationSelectionState.Selected);
                    cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);

                    return DBValueToInt(cmd.ExecuteScalar<int>());
                }
            }
        }

        /// <summary>
        /// With visible false, this returns rows whose Visible is exactly NotSelected. Rows with a
        /// NULL Visible fall into neither set.
        /// </summary>
        public IEnumerable<int> GetIDs(bool visible)
        {
            string query = "select ID from Locations where Visible = @NotSelected";

            if (visible)
            {
                query = "select ID from Locations where (Visible = @Selected or Visible = @PartiallySelected)";
            }

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(query);

                    if (visible)
                    {
                        cmd.Bind("@Selected", LocationSelectionState.Selected);
                        cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);
                    }
                    else
                    {
                        cmd.Bind("@NotSelected", LocationSelectionState.NotSelected);
                    }

                    // This is an iterator, so nothing runs until the caller starts enumerating.
                    // The lock and the connection are then held while the caller handles each ID,
                    // and they are released only when enumeration finishes or the enumerator is
                    // disposed.
                    foreach (
                        var row in
                            cmd.ExecuteDeferredQuery("Locations"))
                    {
                        yield return (int) row["ID"];
                    }
                }
            }
        }

        /// <summary>
        /// Reads IsLeaf from the database by ID rather than trusting the in-memory object. A null
        /// location returns false without any query.
        /// </summary>
        public bool IsLeafLocation(Location location)
        {
            var result = false;
            if (location == null)
                return result;

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand("select IsLeaf from Locations where ID = @ID");
                    cmd.Bind("@ID", location.ID);

                    result = DBValueToBool(cmd.ExecuteScalar<bool>());
                }
            }

            return result;
        }

        public void SetLocationSelectionState(int locationId, LocationSelectionState locationSelectionState)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Sets only the given location. Children and ancestors are updated by
                    // CheckAllChildLocations and read through GetLocationSelectionState.
                    var cmd =
                        connection.CreateCommand("update Locations set Sys_IsSelected = @IsSelected where ID = @ID");
                    cmd.Bind("@IsSelected", locationSelectionState);
                    cmd.Bind("@ID", locationId);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public List<int> GetThisAndChildIds(int locationId)
        {
            var results = new List<int>();

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // A recursive CTE walks down the tree. The seed is the location itself, and
                    // each step adds rows whose ParentID is already in the set. The result
                    // includes the starting ID and all its descendants, and it is empty if the ID
                    // does not exist.
                    var cmd =
                        connection.CreateCommand(
                            @"WITH TreeChilds (ID, ParentID)
                    AS
                    (
                        SELECT ID, ParentID FROM Locations
                        WHERE ID = @LocationID
                        UNION ALL
                        SELECT Child.ID, Child.ParentID
                        FROM Locations AS Child INNER JOIN TreeChilds AS Parent ON Child.ParentID = Parent.ID
                    )
                    SELECT ID FROM TreeChilds");

                    cmd.Bind("@LocationID", locationId);

                    results.AddRange(from row in cmd.ExecuteDeferredQuery("Locations") select (int) row["ID"] );
                }
            }

            return results;
        }

        /// <summary>
        /// Liefert alle Standorte unterhalb einer Ebene zurück
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="onlyVisibleLocations"></param>
        /// <returns></returns>
        public List<Location> GetItemsByParent(int parentId, bool onlyVisibleLocations)
        {
            var results = new List<Location>();

            string query =
                "select * from Locations where ParentID = @ParentID and (Visible = @Selected or Visible = @PartiallySelected)";

            if (!onlyVisibleLocations)
            {
                query = "select * from Locations where ParentID = @ParentID";
            }

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(query);

                    if (onlyVisibleLocations)
                    {
                        cmd.Bind("@Selected", LocationSelectionState.Selected);
                        cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);
                    }

                    cmd.Bind("@ParentID", parentId);

                    var locations = cmd.ExecuteQuery("Locations");
                    results.AddRange(from location in locations
                        select GetItem(location));
                }
            }

            return results;
        }

        public Dictionary<int, bool> GetItemsIdsWithIsLeafByParent(int parentId, bool onlyVisibleLocations)
        {
            // The dictionary keeps the first IsLeaf value seen for an ID. The ContainsKey guard
            // stops Add from throwing if an ID shows up twice.
            var results = new Dictionary<int, bool>();

            string query =
                "select ID, IsLeaf from Locations where ParentID = @ParentID and (Visible = @Selected or Visible = @PartiallySelected)";

            if (!onlyVisibleLocations)
            {
                query = "select ID, IsLeaf from Locations where ParentID = @ParentID";
            }

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(query);

                    if (onlyVisibleLocations)
                    {
                        cmd.Bind("@Selected", LocationSelectionState.Selected);
                        cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);
                    }

                    cmd.Bind("@ParentID", parentId);

                    var locations = cmd.ExecuteQuery("Locations");
                    foreach (var location in locations)
                    {
                        var id = (int) location["ID"];
                        var isLeaf = DBValueToBool(location["IsLeaf"]);

                        if (!results.ContainsKey(id))
                            results.Add(id, isLeaf);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Liefert die IDs der Standortkinder des angegebenen Standorts zurück
        /// </summary>
        /// <param name="parentLocation"></param>
        /// <param name="levelCount"></param>
        /// <returns></returns>
        public List<int> GetChildLocationIDs(Location parentLocation, int levelCount)
        {
            // Works one level at a time. locationIDs holds the frontier of the previous level and
            // is replaced on each pass. For example, a parent at Level 1 with levelCount 3 queries
            // Level 2 children of the parent, then Level 3 children of those. The result holds
            // both levels but not the parent itself. Only visible children are followed.
            var results = new List<int>();

            var locationIDs = new List<int> {parentLocation.ID};

            for (int level = parentLocation.Level + 1; level <= levelCount; level++)
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        var cmd =
                            connection.CreateCommand(
                                "select ID from Locations where Level = @Level and (Visible = @Selected or Visible = @PartiallySelected) and ParentID in (@LocationIDs)");
                        cmd.Bind("@Selected", LocationSelectionState.Selected);
                        cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);
                        // The current frontier is bound as a comma-separated list for the IN
                        // clause. It must be bound before locationIDs is cleared two lines below.
                        cmd.BindArray("@LocationIDs", locationIDs, ",");
                        cmd.Bind("@Level", level);

                        // The list is cleared and refilled in place, so it becomes the frontier
                        // for the next level and is also appended to the results.
                        locationIDs.Clear();
                        locationIDs.AddRange(from row in cmd.ExecuteDeferredQuery("Locations") select (int) row["ID"]);
                        results.AddRange(locationIDs);
                    }
                }
            }

            return results;
        }

        public List<Location> GetItemsByPage(string filter, int offset, int count, bool onlyVisibleLocations, bool compactInfo)
        {
            var query = new StringBuilder();
            query.Append(
                "select * from Locations where (Name LIKE @filter COLLATE NOCASE or CompactTitle LIKE @filter COLLATE NOCASE) and ID <> -1"
                );

            if (onlyVisibleLocations)
            {
                // In SQLite, cast(Name as int) gives 0 for names that don't start with a number.
                // Those rows sort by name, ignoring case, and the others sort by their numeric
                // value. Because SQLite puts integers before text, numeric names come first: "2",
                // "10", then "Aisle", "hall". A name that really is "0" sorts with the text names.
                query.Append(" and (Visible = @Selected or Visible = @PartiallySelected) order by case when cast(Name as int)=0 then Name COLLATE NOCASE else cast(Name as int) end ASC"
                );
            }
            // count and offset are joined into the SQL as numbers. The LIMIT and OFFSET clauses
            // come after the filter and the ordering.
            query.AppendFormat(" LIMIT {0} OFFSET {1}", count, offset);

            var res = new List<Location>();

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(query.ToString());

                    cmd.Bind("@filter", string.Format("%{0}%", filter));

                    if (onlyVisibleLocations)
                    {
                        cmd.Bind("@Selected", LocationSelectionState.Selected);
                        cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);
                    }

                    var locations = cmd.ExecuteQuery("Locations");
                    res.AddRange(from location in locations
                        select GetItem(location, compactInfo));
                }
            }
            // A page shorter than count is taken as the last page, and the row with ID -1 is
            // appended if it exists. For example, count 20 with 15 matches gives 16 entries. Row
            // -1 is added whatever the filter, and its full data is loaded through Get.
            if (count > res.Count)
            {
                var quarantineLocation = Get(-1);
                if (quarantineLocation != null)
                    res.Add(quarantineLocation);
            }
            return res;
        }

        public List<string> GetSearchPredictions(string filter, int count)
        {
            var query = new StringBuilder();
            query.Append(
                "select Name from Locations where (Name LIKE @filter COLLATE NOCASE or CompactTitle LIKE @filter COLLATE NOCASE)"
                );

            // There is no ORDER BY, so which names fill the first count results depends on
            // SQLite's scan order.
            query.AppendFormat(" LIMIT {0} ", count);

            List<Dictionary<string, object>> queryResult;

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(query.ToString());

                    cmd.Bind("@filter", string.Format("%{0}%", filter));
                    queryResult = cmd.ExecuteQuery("Locations");
                }
            }
            var result = new List<string>();

            foreach (var res in queryResult)
            {
                // Only Name is selected, so the first value of each row dictionary is the name,
                // and it is turned into a string.
                object[] objects = res.Values.ToArray();
                string[] stringArray = objects.Select(input => input.ToString()).ToArray();
                result.Add(stringArray.First());
            }
            return result;
        }

        public List<Location> GetItemsByPage(int parentId, int offset, int count, bool onlyVisibleLocations, bool compactInfo)
        {
            var query = new StringBuilder();
            query.Append(
                "select * from Locations where ParentID = @ParentID and ID <> -1"
                );

            if (onlyVisibleLocations)
            {
                query.Append(" and (Visible = @Selected or Visible = @PartiallySelected)");
            }
            // This overload always sorts, whatever the visibility flag, using the same
            // numeric-then-text order as the filter overload.
            query.Append(" order by case when cast(Name as int)=0 then Name COLLATE NOCASE else cast(Name as int) end ASC");
            query.AppendFormat(" LIMIT {0} OFFSET {1}", count, offset);

            var res = new List<Location>();

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(query.ToString());

                    cmd.Bind("@ParentID", parentId);

                    if (onlyVisibleLocations)
                    {
                        cmd.Bind("@Selected", LocationSelectionState.Selected);
                        cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);
                    }
                    var locations = cmd.ExecuteQuery("Locations");
                    res.AddRange(from location in locations
                        select GetItem(location, compactInfo));
                }
            }
            // Row -1 is only appended when browsing the root (parentId 0) and the page is not
            // full, so it appears once at the end of the top level.
            if (parentId == 0 && count > res.Count)
            {
                var quarantineLocation = Get(-1);
                if (quarantineLocation != null)
                    res.Add(quarantineLocation);
            }
            return res;

        }

        /// <summary>
        /// Liefert eine Liste von Standorten zurück.
        /// </summary>
        /// <param name="offset">Offset des ersten gelieferten Standorts.</param>
        /// <param name="count">Die Anzahl der Standorte, die zurück geliefert wird.</param>
        /// <param name="onlyVisibleLocations"></param>
        /// <param name="compactInfo"></param>
        /// <returns></returns>
        public List<Location> GetItemsTreeByPage(int offset, int count, bool onlyVisibleLocations, bool compactInfo)
        {
            var query = new StringBuilder();
            query.Append(
                    "select * from Locations where 1=1 ");

            if (onlyVisibleLocations)
            {
                query.Append(" and (Visible = @Selected or Visible = @PartiallySelected)");
            }
            query.Append(" order by SortOrder ASC");
            query.AppendFormat(" LIMIT {0} OFFSET {1}", count, offset);

            var res = new List<Location>();

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(query.ToString());

                    if (onlyVisibleLocations)
                    {
                        cmd.Bind("@Selected", LocationSelectionState.Selected);
                        cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);
                    }

                    var locations = cmd.ExecuteQuery("Locations");
                    res.AddRange(from location in locations
                                 select GetItem(location, compactInfo));
                }
            }

            return res;
        }

        public List<int> GetLocationIds(string filter, bool onlyVisibleLocations)
        {
            var query = new StringBuilder();
            query.Append(
                "select ID from Locations where (Name LIKE @filter COLLATE NOCASE or CompactTitle LIKE @filter COLLATE NOCASE) and ID <> -1"
                );

            if (onlyVisibleLocations)
            {
                // As in the filtered GetItemsByPage, the order is only applied together with the
                // visibility filter, and row -1 is excluded from the IDs.
                query.Append(
                    " and (Visible = @Selected or Visible = @PartiallySelected) order by case when cast(Name as int)=0 then Name COLLATE NOCASE else cast(Name as int) end ASC"
                    );
            }

            var result = new List<int>();

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(query.ToString());

                    cmd.Bind("@filter", string.Format("%{0}%", filter));

                    if (onlyVisibleLocations)
                    {
                        cmd.Bind("@Selected", LocationSelectionState.Selected);
                        cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);
                    }

                    // Only the ID column is read, which avoids building Location objects when the
                    // caller only needs the ID set.
                    var locationIds = cmd.ExecuteDeferredQuery("Locations");
                    result.AddRange(from location in locationIds
                        select (int) location["ID"]);
                }
            }

            return result;
        }

        public List<int> GetLocationIds(int parentId, bool onlyVisibleLocations)
        {
            var query = new StringBuilder();
            query.Append(
                "select ID from Locations where ParentID = @ParentID and ID <> -1");

            if (onlyVisibleLocations)
            {
                query.Append(" and (Visible = @Selected or Visible = @PartiallySelected)");
            }
            // This gives the same order as GetItemsByPage for the same parent, so the IDs line up
            // with the positions on the pages.
            query.Append(" order by case when cast(Name as int)=0 then Name COLLATE NOCASE else cast(Name as int) end ASC");

            var result = new List<int>();

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(query.ToString());

                    cmd.Bind("@ParentID", parentId);

                    if (onlyVisibleLocations)
                    {
                        cmd.Bind("@Selected", LocationSelectionState.Selected);
                        cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);
                    }
                    var locationIds = cmd.ExecuteDeferredQuery("Locations");
                    result.AddRange(from location in locationIds
                        select (int) location["ID"]);
                }
            }

            return result;
        }

        public void CheckAllChildLocations(int parentId, int levelCount,
            LocationSelectionState locationSelectionState, bool onlyVisibleLocations)
        {
            // With parentId 0, a single statement sets every row, or with onlyVisibleLocations
            // every row whose Visible isn't NotSelected, and the method returns.
            string query = "update Locations set Sys_IsSelected = @IsSelected";
            if (onlyVisibleLocations)
            {
                query = "update Locations set Sys_IsSelected = @IsSelected where Visible <> @NotSelected";
            }

            if (parentId == 0)
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        var cmd = connection.CreateCommand(query);
                        if (onlyVisibleLocations)
                        {
                            cmd.Bind("@NotSelected", LocationSelectionState.NotSelected);
                        }
                        cmd.Bind("@IsSelected", locationSelectionState);
                        cmd.ExecuteNonQuery();
                    }
                }
                return;
            }

            // From here on, query holds only the optional visibility condition, which is reused in
            // the parent update and in each level update below.
            query = string.Empty;
            if (onlyVisibleLocations)
            {
                query = " and Visible <> @NotSelected";
            }
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // The starting location itself is updated first, subject to the same
                    // visibility condition.
                    var cmd =
                        connection.CreateCommand("update Locations set Sys_IsSelected = @IsSelected where ID = @ID" +
                                                 query);

                    if (onlyVisibleLocations)
                    {
                        cmd.Bind("@NotSelected", LocationSelectionState.NotSelected);
                    }
                    cmd.Bind("@IsSelected", locationSelectionState);
                    cmd.Bind("@ID", parentId);
                    cmd.ExecuteNonQuery();
                }
            }

            // Row -1 has no children to update, so the method stops after setting that row alone.
            if (parentId == -1)
                return;

            // Get returns null for an unknown ID, so parentId must name an existing row here.
            var currentLocationLevel = Get(parentId).Level;
            var parentCommaIDs = parentId.ToString(CultureInfo.InvariantCulture);

            // Each pass updates the rows at one level whose ParentID is in the set of IDs from the
            // level above. That set is a growing nested subquery, not a list of IDs. For example,
            // for parent 5 at Level 1 with levelCount 3, Level 2 uses "ParentID in (5)", and Level
            // 3 uses "ParentID in (select ID from Locations where Level = 2 ... and ParentID in
            // (5))".
            for (int level = currentLocationLevel + 1; level <= levelCount;)
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        var cmd =
                            connection.CreateCommand(
                                "update Locations set Sys_IsSelected = @IsSelected where Level = @Level" + query +
                                " and ParentID in (" + parentCommaIDs + ")");
                        if (onlyVisibleLocations)
                        {
                            cmd.Bind("@NotSelected", LocationSelectionState.NotSelected);
                        }
                        cmd.Bind("@Level", level);
                        cmd.Bind("@IsSelected", locationSelectionState);
                        cmd.ExecuteNonQuery();
                    }
                }
                // The visibility condition is built into the subquery text. It relies on
                // @NotSelected, which is bound on every level command that runs that subquery.
                parentCommaIDs = string.Format("select ID from Locations where Level = {0} {1} and ParentID in ({2})",
                    level, query, parentCommaIDs);
                ++level;
            }
        }

        /// <summary>
        /// Combines the distinct Sys_IsSelected values of the direct children into one state for
        /// the parent. With {Selected} the result is Selected, with {Selected, NotSelected} or any
        /// PartiallySelected child it is PartiallySelected, and with only NotSelected or no
        /// children it is NotSelected. onlyVisibleLocations does not affect the query.
        /// </summary>
        public LocationSelectionState GetLocationSelectionState(int parentId, bool onlyVisibleLocations)
        {
            var isPartiallySelected = false;
            var isNotSelected = false;
            var isSelected = false;
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd =
                        connection.CreateCommand(
                            "select distinct Sys_IsSelected from Locations where ParentID = @ParentID");

                    cmd.Bind("@ParentID", parentId);

                    foreach (
                        var row in
                            cmd.ExecuteDeferredQuery("Locations"))
                    {
                        // The stored value is cast straight to the enum. The NotSelected check
                        // compares the raw number with 0, while the other two compare enum
                        // members.
                        var state = (LocationSelectionState) row["Sys_IsSelected"];

                        if ((int) state == 0)
                            isNotSelected = true;

                        if (state == LocationSelectionState.PartiallySelected)
                        {
                            isPartiallySelected = true;
                        }

                        if (state == LocationSelectionState.Selected)
                        {
                            isSelected = true;
                        }
                    }
                }
            }

            if (isPartiallySelected)
                return LocationSelectionState.PartiallySelected;

            if (isSelected)
            {
                if (!isNotSelected)
                    return LocationSelectionState.Selected;

                return LocationSelectionState.PartiallySelected;
            }

            return LocationSelectionState.NotSelected;
        }

        public int GetCountByEpc(int excludeId, string epc)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // The current location's own ID is excluded, so an edited location doesn't
                    // count against its own EPC. A result above 0 means another location already
                    // has this EPC, ignoring case.
                    var cmd =
                        connection.CreateCommand("select count(*) from Locations where ID <> @ID and Epc = @Epc COLLATE NOCASE ");

                    cmd.Bind("@ID", excludeId);
                    cmd.Bind("@Epc", epc);
                    return DBValueToInt(cmd.ExecuteScalar<int>());
                }
            }
        }

        public int GetCountByVatBeaconID(int excludeId, string tag)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd =
                        connection.CreateCommand("select count(*) from Locations where ID <> @ID and VatBeaconID = @VatBeaconID COLLATE NOCASE ");

                    cmd.Bind("@ID", excludeId);
                    cmd.Bind("@VatBeaconID", tag);
                    return DBValueToInt(cmd.ExecuteScalar<int>());
                }
            }
        }

        public int GetCountByUpc(int id, string upc)
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Same duplicate check for UPC. The ID parameter is the location to leave out
                    // of the count.
                    var query = "select count(*) from Locations where ID <> @ID and Upc = @Upc COLLATE NOCASE";
                    var cmd =
                        connection.CreateCommand(query);

                    cmd.Bind("@ID", id);
                    cmd.Bind("@Upc", upc);
                    return DBValueToInt(cmd.ExecuteScalar<int>());
                }
            }
        }

        /// <summary>
        /// Löscht alle Standorte, die nicht zur Übertragung zum Server markiert sind.
        /// </summary>
        public void DeleteNotChangedLocations()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Only rows with SyncState 1 survive, so local changes not yet uploaded are
                    // kept while everything else is cleared before a fresh download.
                    var query =
                        "delete from Locations where SyncState <> 1";

                    var cmd = connection.CreateCommand(query);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Erstellt aus einer Row (ausgelesener DB-Wert) einen Location.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static Location GetLightWeightItem(Dictionary<string, object> row)
        {
            // Builds a Location from a row that has only ID and coordinates, as selected by
            // GetAllLightWeightLocationsWithGpsCoordinates. Those three keys must be present, or
            // the indexer throws.
            var result = new Location((int)row["ID"]);
            result.VatLatitude = DBValueToDecimal(row["VatLatitude"]);
            result.VatLongitude = DBValueToDecimal(row["VatLongitude"]);
            return result;
        }

        /// <summary>
        /// Erstellt aus einer Row (ausgelesener DB-Wert) einen Location.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="compactInfo"></param>
        /// <returns></returns>
        public static Location GetItem(Dictionary<string, object> row, bool compactInfo = false)
        {
            // ID is required. Every other column is read only if it exists in the row, so partial
            // selects such as "ID, IsLeaf" and schemas without the newer columns both map without
            // errors. Missing columns keep the Location's defaults.
            var result = new Location((int) row["ID"]);
            if (row.ContainsKey("Name"))
            {
                result.Name = DBValueToString(row["Name"]);
            }

            if (row.ContainsKey("CompactTitle"))
            {
                result.CompactTitle = DBValueToString(row["CompactTitle"]);
            }

            if (row.ContainsKey("ParentID"))
            {
                result.ParentID = DBValueToInt(row["ParentID"]);
            }

            if (row.ContainsKey("Level"))
            {
                result.Level = DBValueToInt(row["Level"]);
            }

            if (row.ContainsKey("Upc"))
            {
                result.Upc = DBValueToString(row["Upc"]);
            }

            if (row.ContainsKey("Epc"))
            {
                result.Epc = DBValueToString(row["Epc"]);
            }

            if (row.ContainsKey("VatBeaconID"))
            {
                result.VatBeaconID = DBValueToString(row["VatBeaconID"]);
            }

            if (row.ContainsKey("IsLeaf"))
            {
                result.IsLeaf = DBValueToBool(row["IsLeaf"]);
            }

            if (row.ContainsKey("Visible"))
            {
                // Visible and SyncState are stored as integers and cast to their enums without
                // checking the range.
                result.Visible = (LocationSelectionState) DBValueToInt(row["Visible"]);
            }

            if (row.ContainsKey("SyncState"))
            {
                result.SyncState = (SyncState) DBValueToInt(row["SyncState"]);
            }

            if (row.ContainsKey("UnAssociatedAssetsCount"))
            {
                result.UnAssociatedAssetsCount = DBValueToNullableInt(row["UnAssociatedAssetsCount"]);
            }

            if (row.ContainsKey("TotalAssetsCount"))
            {
                result.TotalAssetsCount = DBValueToNullableInt(row["TotalAssetsCount"]);
            }

            if (row.ContainsKey("ExpectedAssetsCount"))
            {
                result.ExpectedAssetsCount = DBValueToNullableInt(row["ExpectedAssetsCount"]);
            }

            if (row.ContainsKey("ExpectedScannedAssetsCount"))
            {
                result.ExpectedScannedAssetsCount = DBValueToNullableInt(row["ExpectedScannedAssetsCount"]);
            }

            if (row.ContainsKey("UnExpectedScannedAssetsCount"))
            {
                result.UnExpectedScannedAssetsCount = DBValueToNullableInt(row["UnExpectedScannedAssetsCount"]);
            }

            if (row.ContainsKey("UnSyncedAssetsCount"))
            {
                result.UnSyncedAssetsCount = DBValueToNullableInt(row["UnSyncedAssetsCount"]);
            }

            if (row.ContainsKey("UnSyncedAssetsCount"))
            {
                result.UnSyncedAssetsCount = DBValueToNullableInt(row["UnSyncedAssetsCount"]);
            }

            if (row.ContainsKey("VatLatitude"))
            {
                result.VatLatitude = DBValueToDecimal(row["VatLatitude"]);
            }

            if (row.ContainsKey("VatLongitude"))
            {
                result.VatLongitude = DBValueToDecimal(row["VatLongitude"]);
            }

            //ViewPermissions
            if (row.ContainsKey("NotAllowedAssetFields"))
            {
                result.NotAllowedAssetFields = DBValueToString(row["NotAllowedAssetFields"]);
            }

            if (row.ContainsKey("ReadOnlyAssetFields"))
            {
                result.ReadOnlyAssetFields = DBValueToString(row["ReadOnlyAssetFields"]);
            }

            if (row.ContainsKey("ReadOnly"))
            {
                result.ReadOnly = DBValueToBool(row["ReadOnly"]);
            }

            if (row.ContainsKey("AddAssetAllowed"))
            {
                // These two permissions are nullable: a NULL in the database stays null rather
                // than becoming false.
                result.AddAssetAllowed = DBValueToNullableBool(row["AddAssetAllowed"]);
            }

            if (row.ContainsKey("ModifyAssetAllowed"))
            {
                result.ModifyAssetAllowed = DBValueToNullableBool(row["ModifyAssetAllowed"]);
            }

            if (row.ContainsKey("IsFavorite"))
            {
                result.IsFavorite = DBValueToBool(row["IsFavorite"]);
            }

            if (row.ContainsKey("DiagramLayout"))
            {
                result.DiagramLayout = DBValueToString(row["DiagramLayout"]);
            }

            // To save space and performance, we don't load the CustomProperties on selections which only required to display a list.
            if (!compactInfo)
            {
                // Dynamic properties are filled from the same row using the location
                // configuration, so whatever columns the configuration expects must be in the
                // select.
                DynamicPropertyDbConverter.FillProperties(LocationContext.Instance.LocationConfiguration, row, result);
            }

            return result;
        }

        public void CreateIndexes()
        {
            // AddColumn runs before the lock is taken.
            var dbManager = new DatabaseManager();
            // VatBeaconID is added before the indexes, so the index on it finds the column on
            // older databases.
            dbManager.AddColumn("Locations", "VatBeaconID", "nvarchar(44)");

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Each index uses "if not exists", so CreateIndexes can run on every start
                    // without failing on databases that already have them.
                    var cmd1 = connection.CreateCommand("create index if not exists \"LocationName\" on \"Locations\" (\"Name\")");
                    cmd1.ExecuteNonQuery();

                    var cmd2 = connection.CreateCommand("create index if not exists \"LocationIsSelected\" on \"Locations\" (\"Sys_IsSelected\")");
                    cmd2.ExecuteNonQuery();

                    var cmd3 = connection.CreateCommand("create index if not exists \"LocationsParentID\" on \"Locations\" (\"ParentID\")");
                    cmd3.ExecuteNonQuery();

                    var cmd4 = connection.CreateCommand("create index if not exists \"LocationsUpc\" on \"Locations\" (\"Upc\")");
                    cmd4.ExecuteNonQuery();

                    var cmd5 = connection.CreateCommand("create index if not exists \"LocationsEpc\" on \"Locations\" (\"Epc\")");
                    cmd5.ExecuteNonQuery();

                    var cmd6 = connection.CreateCommand("create index if not exists \"LocationsVatBeaconID\" on \"Locations\" (\"VatBeaconID\")");
                    cmd6.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Tries the merge with every current column first. If anything throws, it retries without
        /// the newer columns listed below, compared by uppercase name. This lets the merge work
        /// when the incoming database lacks those columns.
        /// </summary>
        public void ApplyIncrementalChanges(ISQLiteConnection connection)
        {
            try
            {
                var currentColumns = new DatabaseManager().GetTableColumns("Locations");
                ApplyIncrementalChanges(connection, currentColumns);
            }
            catch (Exception)
            {
                var currentColumns =
                    new DatabaseManager().GetTableColumns("Locations").Where(
                        column =>
                            column.ColumnName.ToUpper() != "NotAllowedAssetFields".ToUpper() &&
                            column.ColumnName.ToUpper() != "ReadOnlyAssetFields".ToUpper() &&
                            column.ColumnName.ToUpper() != "ReadOnly".ToUpper() &&
                            column.ColumnName.ToUpper() != "AddAssetAllowed".ToUpper() &&
                            column.ColumnName.ToUpper() != "ModifyAssetAllowed".ToUpper() &&
                            column.ColumnName.ToUpper() != "VatBeaconID".ToUpper() &&
                            column.ColumnName.ToUpper() != "IsFavorite".ToUpper() &&
                            column.ColumnName.ToUpper() != "DiagramLayout".ToUpper());

                ApplyIncrementalChanges(connection, currentColumns.ToList());
            }
        }

        /// <summary>
        /// Copies rows from the attached inc_db.Locations into Locations with INSERT OR REPLACE.
        /// The INNER JOIN on ID limits this to locations that already exist locally, so new
        /// incoming rows are not inserted. The server asset count columns keep their current local
        /// values, and every other column in the list takes the incoming value.
        /// </summary>
        public void ApplyIncrementalChanges(ISQLiteConnection connection, List<DatabaseColumn> columns)
        {
            List<string> nonincremental = new List<string>() {
                    //this fields comes from server
            "UnAssociatedAssetsCount",
            "TotalAssetsCount",
            "ExpectedAssetsCount",
            "ExpectedScannedAssetsCount",
            "UnExpectedScannedAssetsCount",
            "UnSyncedAssetsCount"
            };

            string dbNameCurrent = "cur";
            string dbNameIncremental = "inc";
            // The target column list and the select list are built from the same columns in the
            // same order, which keeps each value in its own column.
            var columnsString = string.Join(",", columns.Select(column => column.ColumnName));
            var columnsWithTableName = new string[columns.Count];
            for (var index = 0; index < columns.Count; index++)
            {
                var column = columns[index];
                if (nonincremental.Contains(column.ColumnName))
                {
                    // For example, with columns ID, Name and TotalAssetsCount the select list
                    // becomes "inc.ID,inc.Name,cur.TotalAssetsCount".
                    columnsWithTableName[index] = dbNameCurrent + "." + column.ColumnName;
                }
                else
                {
                    columnsWithTableName[index] = dbNameIncremental + "." + column.ColumnName;
                }
            }
            var values = string.Join(",", columnsWithTableName);

            string query ="INSERT OR REPLACE INTO Locations \r\n" +
            "(" + columnsString + ") \r\n" +
            "SELECT \r\n" +
            values +
            "\r\nFROM inc_db.Locations " + dbNameIncremental +
            "\r\nINNER JOIN Locations " + dbNameCurrent + " on " + dbNameCurrent + ".ID=" + dbNameIncremental + ".ID";

            // This runs on the caller's connection without taking DbLocker. inc_db must already be
            // attached to that connection.
            var cmd = connection.CreateCommand(query);
            cmd.ExecuteNonQuery();
        }

        public string LocationGetFullName(Location location)
        {
            // The path starts from the location's CompactTitle and puts each ancestor's full Name
            // in front, joined with " / ". For example, C1 under B under top-level A gives "A / B
            // / C1". The loop stops when no parent row is found.
            var parentLocation = GetParentLocation(location.ID);

            var fullname = location.CompactTitle;
            while (parentLocation != null)
            {
                fullname = parentLocation.Name + " / " + fullname;
                parentLocation = GetParentLocation(parentLocation.ID);
            }
            return fullname;
        }

        public LocationsResult GetChildLocations(int parentId, string filterText, bool onlyVisibleLocations)
        {
            var query = new StringBuilder();
            query.Append(
                    "select * from Locations where 1=1 ");

            if (onlyVisibleLocations)
            {
                query.Append(" and (Visible = @Selected or Visible = @PartiallySelected)");
            }

            // With a filter, the search covers a set of IDs built from the subtree and no longer
            // follows ParentID. Without one, only the direct children of parentId are listed.
            if (!string.IsNullOrEmpty(filterText))
            {
                query.Append(
                    " and (Name LIKE @filter COLLATE NOCASE or CompactTitle LIKE @filter COLLATE NOCASE) and ID in (@LocationIds) and ID <> -1"
                    );
            }
            else
            {
                query.Append(" and ParentID = @ParentID and ID <> -1");
            }
            query.Append(" order by case when cast(Name as int)=0 then Name COLLATE NOCASE else cast(Name as int) end ASC");
            // These root values stay in place when parentId does not name an existing row, as for
            // the root 0.
            var result = new LocationsResult
            {
                ID = 0,
                FullPath = string.Empty,
                Locations = new List<LocationsResult.SimpleLocation>()
            };
            // This Get takes DbLocker on its own, before the lock below is taken.
            var parentLocation = Get(parentId);

            if (parentLocation != null)
            {
                result.ID = parentLocation.ID;
                result.ParentID = parentLocation.ParentID;
                result.FullPath = parentLocation.FullName;
                result.Locations = new List<LocationsResult.SimpleLocation>();
            }

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var cmd = connection.CreateCommand(query.ToString());

                    if (onlyVisibleLocations)
                    {
                        cmd.Bind("@Selected", LocationSelectionState.Selected);
                        cmd.Bind("@PartiallySelected", LocationSelectionState.PartiallySelected);
                    }


                    bool queryFilter = false;

                    if (!string.IsNullOrEmpty(filterText))
                    {
                        queryFilter = true;
                        cmd.Bind("@filter", "%" + filterText + "%");

                        List<int> locationIdsFilter = new List<int>();

                        // For the root the search is limited to visible top-level locations and
                        // all their descendants. For any other parent it covers that parent's
                        // descendants.
                        if (parentId == 0)
                        {
                            // For the root, only visible top-level locations and their whole
                            // subtrees are searched. These calls take DbLocker again on the same
                            // thread, which works because lock is re-entrant.
                            var locationIds = GetLocationIds(0, true);

                            foreach (int locationId in locationIds)
                            {
                                locationIdsFilter.AddRange(GetThisAndChildIds(locationId));
                            }
                        }
                        else
                        {
                            // For a real parent, the parent itself is removed, so only its
                            // descendants can match.
                            locationIdsFilter.AddRange(GetThisAndChildIds(parentId).Where(id => id != parentId));
                        }
                        
                        // When the subtree is empty, ID 0 is bound so the IN list is never empty.
                        if(locationIdsFilter.Count == 0)
                            locationIdsFilter.Add(0);                

                        cmd.BindArray("@LocationIds", locationIdsFilter, ",");
                    }
                    else
                    {
                        cmd.Bind("@ParentID", parentId);
                    }

                    var locations = cmd.ExecuteQuery("Locations");
                    // Rows are mapped with compactInfo true, so custom properties are not loaded
                    // for this list.
                    var resultLocations = (from location in locations select GetItem(location, true));
                    foreach (var resultLocation in resultLocations)
                    {
                        if (resultLocation.ID != -1)
                        {
                            string fullname = null;
                            if (queryFilter)
                            {
                                // When the results come from a search they may sit deep in the
                                // tree, so each one is shown with its full path. When browsing,
                                // the CompactTitle is shown, or the Name if the CompactTitle is
                                // empty.
                                fullname = LocationGetFullName(resultLocation);
                            }
                            result.Locations.Add(new LocationsResult.SimpleLocation()
                                                     {
                                                         ID = resultLocation.ID,
                                                         Name =
                                                             queryFilter && !string.IsNullOrEmpty(fullname)
                                                                 ? fullname
                                                                 : string.IsNullOrEmpty(resultLocation.CompactTitle) ? resultLocation.Name : resultLocation.CompactTitle,
                                                         AllowedForInventory = resultLocation.IsLeaf,
                                                         IsLeaf = (resultLocation.ID > 0 && resultLocation.IsLeaf)
                                                     });
                        }
                    }
                }
            }
            return result;
        }

        public bool IsInDiagramLocation(int locationId)
        {
            var result = false;
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // A recursive CTE walks upward from the location. The first row carries the
                    // location's own DiagramLayout, and each step adds the parent while parent.ID
                    // is greater than 0. The result is 1 if any row on that path has a non-empty
                    // layout. An unknown ID gives 0.
                    var query = "with ParentLocations as (\r\n                                select ParentID, DiagramLayout from Locations currentLocation\r\n                                where ID = @LocationID\r\n                                union all\r\n                                select parent.ParentID, parent.DiagramLayout from Locations parent\r\n                                join ParentLocations c on c.ParentID = parent.ID\r\n                                where parent.ID > 0)\r\n                            select case when(select count(*) from ParentLocations where DiagramLayout is not null and DiagramLayout <> '') > 0\r\n                            then 1\r\n                            else 0\r\n                            end";
                    var cmd = connection.CreateCommand(query);
                    cmd.Bind("@LocationID", locationId);

                    result = DBValueToBool(cmd.ExecuteScalar<bool>());
                }
            }

            return result;
        }

        public Tuple<int, string> GetDiagramLayout(int locationId)
        {
            Tuple<int, string> result;
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // Walks up the same way but keeps the IDs and returns the first row with a
                    // non-empty layout. The Tuple holds that location's ID and its layout text,
                    // and it is null when no location on the path has a layout.
                    var query = "with ParentLocations as (\r\n                                    select ID, ParentID, DiagramLayout from Locations currentLocation\r\n                                    where ID = @LocationID\r\n                                    union all\r\n                                    select parent.ID, parent.ParentID, parent.DiagramLayout from Locations parent\r\n                                    join ParentLocations c on c.ParentID = parent.ID\r\n                                    where parent.ID > 0)\r\n                              select ID, DiagramLayout from ParentLocations where DiagramLayout is not null and DiagramLayout<> '' limit 1";
                    var cmd = connection.CreateCommand(query);
                    cmd.Bind("@LocationID", locationId);

                    var row = cmd.ExecuteDeferredQuery("Locations");
                    result = (from item in row select new Tuple<int, string>((int) item["ID"], (string)item["DiagramLayout"])).FirstOrDefault();
                }
            }

            return result;
        }
    }
}
