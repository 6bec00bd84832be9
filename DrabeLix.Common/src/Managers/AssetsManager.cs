/*
 * Reads and writes rows of the SQLite Assets table and turns each row into an Asset object, with
 * lookups by ID, GUID, parent, location and UPC, EPC or beacon tag. Each public method takes the
 * shared DbLocker, opens its own connection and disposes it before returning. Overloads that take
 * an ISQLiteConnection do the same work on a connection the caller already holds. Every asset has
 * two sets of state columns: the plain ones (LocationID, InventoryTime, ModificationType) and
 * staged Sys_ copies. Writers fill the Sys_ copies first, and CommitInventory and CommitChanges
 * later copy or overwrite them into the plain columns. A capability list passed to the constructor
 * decides which optional columns are bound or read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Extensions;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Entities.Gps;
using DrabeLix.Common.Configuration.DataAccess;
using ConfigurationManager = DrabeLix.Common.Configuration.ConfigurationManager;
using DrabeLix.Common.Configuration.DataAccess.CustomEntities;
using DrabeLix.Common.Utils;
using DrabeLix.Common.Log;
using DrabeLix.Common.Configuration;
using System.Linq;
using System.Text;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Managers
{
    public class AssetsManager : ManagerBase
    {
        /// <summary>
        /// Capability strings that switch optional columns on in Add, Update, UpdateSysColumns and
        /// UpdateSensorsValue. Every check first tests for null, so a manager built with the
        /// parameterless constructor behaves as if no capability were present.
        /// </summary>
        private readonly IList<string> capabilities;

        /// <summary>
        /// Leaves capabilities null. Every optional capability column is then skipped.
        /// </summary>
        public AssetsManager()
        {

        }

        /// <summary>
        /// Chains to the parameterless constructor, then keeps the list reference as given; later
        /// changes to the list affect the checks made on it.
        /// </summary>
        public AssetsManager(IList<string> capabilities)
            : this()
        {
            // Stored without copying and read on each Add, Update or sensor write, not once.
            this.capabilities = capabilities;
        }

        #region Properties

        #endregion

        #region Methods

        /// <summary>
        /// Checks whether asset with given id exists in the database.
        /// </summary>
        /// <param name="assetId">Asset identifier.</param>
        /// <returns><c>True</c> if asset exists.</returns>
        public bool Exist(int assetId)
        {
            // DbLocker serialises every statement in this class. C# locks are re-entrant, so a
            // method that already holds it can call another that takes it again on the same
            // thread.
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // A count query instead of a row fetch, so the answer needs no Asset mapping;
                    // any count above zero means the ID is present.
                    var command = connection.CreateCommand("select count(*) from Assets where ID = @id");
                    command.Bind("@id", assetId);

                    return DBValueToInt(command.ExecuteScalar<int>()) != 0;
                }
            }
        }

        /// <summary>
        /// Checks whether asset with given guid exists in the database.
        /// </summary>
        /// <param name="guid">Asset Guid Id.</param>
        /// <returns><c>True</c> if asset exists.</returns>
        public bool Exist(Guid guid)
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // Guid.ToString() gives the lowercase hyphenated form; COLLATE NOCASE lets it
                    // match a GUID stored in upper case as well.
                    var command = connection.CreateCommand("select count(*) from Assets where GuidID = @assetGuid COLLATE NOCASE");
                    command.Bind("@assetGuid", guid.ToString());

                    return DBValueToInt(command.ExecuteScalar<int>()) != 0;
                }
            }
        }

        /// <summary>
        /// Gets id of the asset with given guid from the database.
        /// </summary>
        /// <param name="guid">Asset Guid Id.</param>
        /// <returns>Asset identifier.</returns>
        public int GetAssetIdByGuid(Guid guid)
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // Unlike Exist, the raw scalar is returned without DBValueToInt, so a caller
                    // should check Exist first if the GUID may be absent.
                    var command = connection.CreateCommand("select id from Assets where GuidID = @assetGuid  COLLATE NOCASE");
                    command.Bind("@assetGuid", guid.ToString());

                    return command.ExecuteScalar<int>();
                }
            }
        }

        /// <summary>
        /// Gets number of changed asset records in the database.
        /// </summary>
        /// <returns><c>int</c> object.</returns>
        public int GetChangedCount()
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // Counts rows whose plain ModificationType is above zero. Pending
                    // Sys_ModificationType values are not counted here.
                    return DBValueToInt(connection.CreateCommand("select count(*) from Assets where ModificationType > 0").ExecuteScalar<int>());
                }
            }
        }

        /// <summary>
        /// Resets modification state for all assets from the database.
        /// </summary>
        public void ResetModificationState()
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // Clears only the plain ModificationType column. Sys_ModificationType is reset
                    // separately by Reset() and ClearSysModificationType.
                    connection.CreateCommand("update Assets set ModificationType = 0 where ModificationType > 0").ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Gets the asset by UPC/RFID.
        /// </summary>
        /// <param name="tag">The Tag.</param>
        /// <param name="id">The Id.</param>
        /// <returns>Instance of the Asset class.</returns>
        public Asset GetByUpcEpcBeaconIdOrGuid(string tag, int? id, Guid guid, bool allowMultiTags)
        {
            // Lookup order is GUID, then numeric ID, then tag. A later key is tried only when
            // every earlier one found nothing.
            Asset asset = null;

            // The empty Guid counts as "no GUID given", so Get(Guid) is never called with it.
            if (guid != default(Guid))
            {
                asset = Get(guid);
            }

            // IDs of zero or below are ignored. For example id = 0 with an unknown GUID goes
            // straight to the tag search.
            if (asset == null && id != null && id > 0)
            {
                asset = Get(id.Value);
            }

            if (asset == null && !string.IsNullOrWhiteSpace(tag))
            {
                // Once the tag search runs, its result is returned as is, even when it is null.
                return GetAssetByUpcEpcOrBeaconId(tag, allowMultiTags);
            }

            return asset;
        }

        /// <summary>
        /// Gets the asset by UPC/RFID.
        /// </summary>
        /// <param name="tag">The Tag.</param>
        /// <returns>Instance of the Asset class.</returns>
        public Asset GetAssetByUpcEpcOrBeaconId(string tag, bool allowMultiTags)
        {
            Asset asset = null;

            // A null, empty or whitespace tag returns null without opening a connection.
            if (!string.IsNullOrWhiteSpace(tag))
            {
                lock (DbLocker)
                {
                    using (ISQLiteConnection connection = GetConnection())
                    {
                        string commandText;
                        // With multi-tag support the tag is also searched in AssetTags, and the
                        // owning asset is returned through its AssetID.
                        if (allowMultiTags)
                        {
                            commandText = @"select * 
                                from Assets 
                                where 
                                    Epc = @Tag COLLATE NOCASE or 
                                    Upc = @Tag COLLATE NOCASE or 
                                    BeaconID = @Tag COLLATE NOCASE or 
                                    ID in (select AssetID 
                                            from AssetTags 
                                            where 
                                                Epc = @Tag COLLATE NOCASE or 
                                                Upc = @Tag COLLATE NOCASE or 
                                                BeaconID = @Tag COLLATE NOCASE) LIMIT 1";
                        }
                        else
                        {
                            commandText = @"select * 
                                        from Assets 
                                        where 
                                            Epc = @Tag COLLATE NOCASE or
                                            Upc = @Tag COLLATE NOCASE or 
                                            BeaconID = @Tag COLLATE NOCASE 
                                        LIMIT 1";
                        }

                        var command = connection.CreateCommand(commandText);
                        command.Bind("@Tag", tag);

                        // LIMIT 1 with no ORDER BY means that, when several assets share the tag,
                        // the query does not fix which one comes back. The loop maps the first row
                        // only.
                        foreach (Dictionary<string, object> row in command.ExecuteQuery("Assets"))
                        {
                            asset = GetItem(row);
                            break;
                        }
                    }
                }
            }

            return asset;
        }

        public Asset GetFirst()
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    Asset asset = null;
                    // Returns one asset with no ordering, or null when the table is empty.
                    string commandText = @"select * from Assets LIMIT 1";

                    var command = connection.CreateCommand(commandText);

                    foreach (Dictionary<string, object> row in command.ExecuteQuery("Assets"))
                    {
                        asset = GetItem(row);
                        break;
                    }

                    return asset;
                }
            }
        }

        /// <summary>
        /// Gets the asset by EPC.
        /// </summary>
        /// <param name="epc">The EPC.</param>
        /// <returns>Instance of the Asset class.</returns>
        public Asset GetByEpc(ISQLiteConnection connection, string epc, bool allowMultiTags)
        {
            // Connection overload: takes no lock and does not dispose the connection.
            // GetByEpc(string, bool) wraps it with both, and GetByTag calls it on a
            // caller-supplied connection.
            Asset asset = null;

            string commandText;
            if (allowMultiTags)
            {
                // Matches either the asset's own Epc column or any extra EPC registered for it in
                // AssetTags, ignoring case.
                commandText = @"select * from Assets where Epc = @Epc COLLATE NOCASE or ID in (select AssetID from AssetTags where Epc = @Epc COLLATE NOCASE) LIMIT 1";
            }
            else
            {
                commandText = @"select * from Assets where Epc = @Epc COLLATE NOCASE LIMIT 1";
            }

            var command = connection.CreateCommand(commandText);

            command.Bind("@Epc", epc);

            foreach (Dictionary<string, object> row in command.ExecuteQuery("Assets"))
            {
                asset = GetItem(row);
                break;
            }

            return asset;
        }

        /// <summary>
        /// Gets the asset by ASST TAG EPC.
        /// </summary>
        /// <param name="epc">The EPC.</param>
        /// <returns>Instance of the Asset class.</returns>
        public Asset GetByAssetTagEpc(string epc)
        {
            // Searches AssetTags only. An EPC stored solely in the asset's own Epc column is not
            // found here; GetByEpc covers that case.
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    Asset asset = null;

                    string commandText = @"select * from Assets where ID in (select AssetID from AssetTags where Epc = @Epc COLLATE NOCASE) LIMIT 1";

                    var command = connection.CreateCommand(commandText);

                    command.Bind("@Epc", epc);

                    foreach (Dictionary<string, object> row in command.ExecuteQuery("Assets"))
                    {
                        asset = GetItem(row);
                        break;
                    }

                    return asset;
                }
            }
        }

        /// <summary>
        /// Gets the asset by ASST TAG UPC.
        /// </summary>
        /// <param name="upc">The UPC.</param>
        /// <returns>Instance of the Asset class.</returns>
        public Asset GetByAssetTagUpc(string upc)
        {
            // AssetTags-only lookup for UPC. Same rules as GetByAssetTagEpc: first match, or null.
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    Asset asset = null;

                    string commandText = @"select * from Assets where ID in (select AssetID from AssetTags where Upc = @Upc COLLATE NOCASE) LIMIT 1";

                    var command = connection.CreateCommand(commandText);

                    command.Bind("@Upc", upc);

                    foreach (Dictionary<string, object> row in command.ExecuteQuery("Assets"))
                    {
                        asset = GetItem(row);
                        break;
                    }

                    return asset;
                }
            }
        }

        /// <summary>
        /// Gets the asset by ASST TAG beaconId.
        /// </summary>
        /// <param name="beaconId">The beacon id.</param>
        /// <returns>Instance of the Asset class.</returns>
        public Asset GetByAssetTagBeaconID(string beaconId)
        {
            // AssetTags-only lookup for beacon IDs, matched ignoring case.
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    Asset asset = null;

                    string commandText = @"select * from Assets where ID in (select AssetID from AssetTags where BeaconID = @BeaconID COLLATE NOCASE) LIMIT 1";

                    var command = connection.CreateCommand(commandText);

                    command.Bind("@BeaconID", beaconId);

                    foreach (Dictionary<string, object> row in command.ExecuteQuery("Assets"))
                    {
                        asset = GetItem(row);
                        break;
                    }

                    return asset;
                }
            }
        }

        /// <summary>
        /// Gets asset with given id from the database.
        /// </summary>
        /// <param name="id">Asset identifier.</param>
        /// <returns><c>Asset</c> object.</returns>
        public Asset Get(int id)
        {
            // Stays null when no row matches, and that null is what callers such as
            // GetByUpcEpcBeaconIdOrGuid test before trying the next key.
            Asset item = null;

            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    string commandText = @"select * from Assets where ID = @ID COLLATE NOCASE LIMIT 1";

                    var command = connection.CreateCommand(commandText);
                    command.Bind("@ID", id);
                    foreach (Dictionary<string, object> row in command.ExecuteQuery("Assets"))
                    {
                        item = GetItem(row);
                        break;
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Gets asset with given id from the database.
        /// </summary>
        /// <param name="id">Asset identifier.</param>
        /// <returns><c>Asset</c> object.</returns>
        public Asset Get(Guid id)
        {
            Asset item = null;

            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // The GUID string is compared ignoring case, so stored GUIDs in either letter
                    // case are found.
                    string commandText = @"select * from Assets where GuidID = @GuidID COLLATE NOCASE LIMIT 1";

                    var command = connection.CreateCommand(commandText);
                    command.Bind("@GuidID", id.ToString());
                    foreach (Dictionary<string, object> row in command.ExecuteQuery("Assets"))
                    {
                        item = GetItem(row);
                        break;
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Gets all children of parent asset from the database.
        /// </summary>
        /// <param name="parentAssetGuidId">Parent Asset identifier.</param>
        /// <returns><c>List</c> of Asset objects.</returns>
        public List<Asset> GetChildren(Guid parentAssetGuidId)
        {
            // Returns an empty list, never null, when the parent has no children.
            // ExecuteDeferredQuery is iterated inside the lock and using, so every row is read
            // before the connection closes.
            List<Asset> assets = new List<Asset>();

            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    var command = connection.CreateCommand("select * from Assets where ParentAssetGuidID=@ParentAssetGuidID COLLATE NOCASE ");
                    command.Bind("@ParentAssetGuidID", parentAssetGuidId.ToString());
                    foreach (Dictionary<string, object> row in command.ExecuteDeferredQuery("Assets"))
                    {
                        assets.Add(GetItem(row));
                    }
                }
            }

            return assets;
        }

        /// <summary>
        /// Get parent assets by location ids from the database.
        /// </summary>
        /// <param name="locationIds">Locations IDs.</param>
        /// <returns><c>List</c> of <c>Asset</c> objects.</returns>
        public List<Asset> GetParentAsssetsByLocationIds(List<int> locationIds)
        {
            List<Asset> assets = new List<Asset>();

            // GetFilterQueryForIntegerField returns the LocationID conditions, sized by
            // Constants.NumberOfLocationsInQuery. Each one is run as its own query and the results
            // are appended in order.
            var queryConditions = GetFilterQueryForIntegerField("LocationID", locationIds, Constants.NumberOfLocationsInQuery);

            foreach (string condition in queryConditions)
            {
                // The lock and connection are taken per condition rather than around the whole
                // loop, so other callers can run between chunks. Results from different chunks are
                // therefore not one snapshot.
                lock (DbLocker)
                {
                    using (ISQLiteConnection connection = GetConnection())
                    {
                        // Only top-level assets qualify: rows with a null ParentAssetGuidID.
                        var command = connection.CreateCommand("select * from Assets where ParentAssetGuidID is null and " + condition);
                        foreach (Dictionary<string, object> row in command.ExecuteDeferredQuery("Assets"))
                        {
                            assets.Add(GetItem(row));
                        }
                    }
                }
            }

            return assets;
        }

        /// <summary>
        /// Gets assets modification time from the database.
        /// </summary>
        /// <param name="ids">Asset IDs.</param>
        /// <returns>Mapping of asset ID and modification time.</returns>
        public Dictionary<int, DateTime> GetModificationTimeByAssetIds(IEnumerable<int> ids)
        {
            Dictionary<int, DateTime> mappings = new Dictionary<int, DateTime>();

            // A null or empty id list returns an empty dictionary without touching the database,
            // which also avoids building an empty IN () clause.
            if (ids != null && ids.Any())
            {
                lock (DbLocker)
                {
                    using (ISQLiteConnection connection = GetConnection())
                    {
                        // The ids are written into the SQL as text. For ids {3, 7} the clause
                        // becomes "ID IN (3, 7)".
                        string commandText = string.Format("select ID, ModificationTime from Assets where ID IN ({0})", string.Join(", ", ids));

                        var command = connection.CreateCommand(commandText);

                        foreach (Dictionary<string, object> row in command.ExecuteQuery("Assets"))
                        {
                            // Direct casts: the row values must already be int and DateTime.
                            // Dictionary.Add would throw if the same ID came back twice.
                            mappings.Add((int)row["ID"], (DateTime)row["ModificationTime"]);
                        }
                    }
                }
            }

            return mappings;
        }

        /// <summary>
        /// Get the <c>Asset</c> object by UPC.
        /// </summary>
        /// <param name="upc">Asset's UPC label.</param>
        /// <param name="allowMultiTags">Allow or not multiple RFID/UPC asset tags support.</param>
        /// <returns><c>Asset</c> object.</returns>
        public Asset GetByUpc(string upc, bool allowMultiTags)
        {
            // Locking wrapper. The connection overload below does the query, so both paths share
            // one SQL text.
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    return GetByUpc(connection, upc, allowMultiTags);
                }
            }
        }

        /// <summary>
        /// Get the <c>Asset</c> object by EPC.
        /// </summary>
        /// <param name="epc">Asset's EPC label.</param>
        /// <param name="allowMultiTags">Allow or not multiple RFID/UPC asset tags support.</param>
        /// <returns><c>Asset</c> object.</returns>
        public Asset GetByEpc(string epc, bool allowMultiTags)
        {
            // Locking wrapper around GetByEpc(connection, ...).
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    return GetByEpc(connection, epc, allowMultiTags);
                }
            }
        }

        /// <summary>
        /// Get the <c>Asset</c> object by beaconId.
        /// </summary>
        /// <param name="beaconId">Asset's beaconId label.</param>
        /// <param name="allowMultiTags">Allow or not multiple RFID/UPC asset tags support.</param>
        /// <returns><c>Asset</c> object.</returns>
        public Asset GetByBeaconID(string beaconId, bool allowMultiTags)
        {
            // Locking wrapper around GetByBeaconID(connection, ...).
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    return GetByBeaconID(connection, beaconId, allowMultiTags);
                }
            }
        }

        /// <summary>
        /// Gets the asset by UPC.
        /// </summary>
        /// <param name="upc">The UPC.</param>
        /// <returns>Instance of the Asset class.</returns>
        public Asset GetByUpc(ISQLiteConnection connection, string upc, bool allowMultiTags)
        {
            // Connection overload: the caller supplies the connection and is responsible for
            // locking it.
            Asset asset = null;

            string commandText;
            if (allowMultiTags)
            {
                // Finds the asset by its own Upc column or by an extra UPC in AssetTags, ignoring
                // case; only the first row is mapped.
                commandText = @"select * from Assets where Upc = @Upc COLLATE NOCASE or ID in (select AssetID from AssetTags where Upc = @Upc COLLATE NOCASE) LIMIT 1";
            }
            else
            {
                commandText = @"select * from Assets where Upc = @Upc COLLATE NOCASE LIMIT 1";
            }

            var command = connection.CreateCommand(commandText);

            command.Bind("@Upc", upc);

            foreach (Dictionary<string, object> row in command.ExecuteQuery("Assets"))
            {
                asset = GetItem(row);
                break;
            }

            return asset;
        }

        /// <summary>
        /// Gets the asset by BeaconID.
        /// </summary>
        /// <param name="beaconID">The BeaconID</param>
        /// <param name="allowMultiTags">Allow or not multiple RFID/UPC asset tags support.</param>
        /// <returns>Instance of the Asset class.</returns>
        public Asset GetByBeaconID(ISQLiteConnection connection, string beaconID, bool allowMultiTags)
        {
            // Same pattern as GetByUpc and GetByEpc, applied to the BeaconID columns.
            Asset asset = null;

            string commandText;
            if (allowMultiTags)
            {
                commandText = @"select * from Assets where BeaconID = @BeaconID COLLATE NOCASE or ID in (select AssetID from AssetTags where BeaconID = @BeaconID COLLATE NOCASE) LIMIT 1";
            }
            else
            {
                commandText = @"select * from Assets where BeaconID = @BeaconID COLLATE NOCASE LIMIT 1";
            }

            var command = connection.CreateCommand(commandText);

            command.Bind("@BeaconID", beaconID);

            foreach (Dictionary<string, object> row in command.ExecuteQuery("Assets"))
            {
                asset = GetItem(row);
                break;
            }

            return asset;
        }

        /// <summary>
        /// Get the <c>Asset</c> object by Tag. UPC/EPC/BeaconID
        /// </summary>
        /// <param name="tag">RFID/UPC asset tag.</param>
        /// <param name="multipleAssetTagsSupport">Multiple asset tags support.</param>
        /// <returns><c>Asset</c> object.</returns>
        public Asset GetByTag(TagType tagType, string tag, bool multipleAssetTagsSupport)
        {
            // Takes the lock and connection, then dispatches by tag type through the connection
            // overload.
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    return GetByTag(connection, tagType, tag, multipleAssetTagsSupport);
                }
            }
        }

        /// <summary>
        /// Get the <c>Asset</c> object by Tag. UPC/EPC/BeaconID
        /// </summary>
        /// <param name="tag">RFID/UPC asset tag.</param>
        /// <param name="multipleAssetTagsSupport">Multiple asset tags support.</param>
        /// <returns><c>Asset</c> object.</returns>
        public Asset GetByTag(ISQLiteConnection connection, TagType tagType, string tag, bool multipleAssetTagsSupport)
        {
            // Epc and Upc go to their own lookups. Any other TagType value falls to the beacon
            // lookup, so a new enum member would be searched as a beacon ID.
            switch (tagType)
            {
                case TagType.Epc:
                    return GetByEpc(connection, tag, multipleAssetTagsSupport);
                case TagType.Upc:
                    return GetByUpc(connection, tag, multipleAssetTagsSupport);
                default:
                    return GetByBeaconID(connection, tag, multipleAssetTagsSupport);
            }
        }

        /// <summary>
        /// Gets asset's GPS location from database by asset ID.
        /// </summary>
        /// <param name="id">Asset ID.</param>
        /// <param name="displayType">Display type.</param>
        /// <param name="region">Map's region.</param>
        /// <param name="mesage">Inner message.</param>
        /// <returns>List of assets' GPS locations.</returns>
        public List<AssetWithGpsLocation> GetAssetsGpsLocationById(
            int id,
            AssetGpsDisplayType displayType,
            out MapRegion region,
            out string mesage)
        {
            // Returns at most one location. On failure the list stays empty, the exception message
            // goes to mesage and region stays null.
            List<AssetWithGpsLocation> res = new List<AssetWithGpsLocation>(1);
            mesage = null;
            region = null;

            try
            {
                lock (DbLocker)
                {
                    using (ISQLiteConnection connection = GetConnection())
                    {
                        // AssetGps reads the asset's own coordinates. Any other display type reads
                        // the VatLocationGps columns.
                        string latitudeFieldName = displayType == AssetGpsDisplayType.AssetGps ? "VatGpsLatitude" : "VatLocationGpsLatitude";
                        string longitudeFieldName = displayType == AssetGpsDisplayType.AssetGps ? "VatGpsLongitude" : "VatLocationGpsLongitude";

                        // The field names are placed twice: once by concatenation in the select
                        // list and once through {0} and {1} in the not-null checks. Rows missing
                        // either coordinate are skipped.
                        var commandText = string.Format(
                                @"select ID as Id, " + latitudeFieldName + " as Latitude, " + longitudeFieldName + " as Longitude, Upc as Upc from Assets where ID = @id and {0} is not null and {1} is not null LIMIT 1",
                                latitudeFieldName,
                                longitudeFieldName);

                        var command = connection.CreateCommand(commandText);
                        command.Bind("@id", id);

                        foreach (Dictionary<string, object> row in command.ExecuteDeferredQuery("Assets"))
                        {
                            AssetWithGpsLocation location = new AssetWithGpsLocation
                            {
                                Id = DBValueToInt(row["Id"]),
                                Latitude = DBValueToDouble(row["Latitude"]),
                                Longitude = DBValueToDouble(row["Longitude"]),
                                Upc = DBValueToString(row["Upc"])
                            };

                            // The first point seeds a zero-size region at its own coordinates
                            // before CalculateRegion is applied.
                            if (region == null)
                            {
                                region = new MapRegion
                                {
                                    MinLatitude = location.Latitude,
                                    MaxLatitude = location.Latitude,
                                    MinLongitude = location.Longitude,
                                    MaxLongitude = location.Longitude
                                };
                            }

                            MapRegionHelper.CalculateRegion(location, region);
                            res.Add(location);
                            // Only the first row is used; LIMIT 1 already makes it the only row.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through the out parameter and the log instead of being
                // thrown, so callers must check mesage.
                mesage = ex.Message;
                Log.Error("Cannot get assets gps location by id.", ex);
            }

            return res;
        }

        public List<AssetWithGpsLocation> GetAssetsGpsLocationByPhysicalLocationId(
            List<int> locationIds,
            AssetGpsDisplayType displayType,
            string filterText,
            out MapRegion region,
            out string mesage)
        {
            // Same out-parameter contract as the by-ID version, but one result per asset across
            // every location chunk.
            List<AssetWithGpsLocation> res = new List<AssetWithGpsLocation>(1);
            mesage = null;
            region = null;

            try
            {
                // Built inside the try, so a failure while building the conditions is also
                // reported through mesage.
                var queryConditions = GetFilterQueryForIntegerField("LocationID", locationIds, Constants.NumberOfLocationsInQuery);

                foreach (string condition in queryConditions)
                {
                    lock (DbLocker)
                    {
                        using (ISQLiteConnection connection = GetConnection())
                        {
                            string latitudeFieldName = displayType == AssetGpsDisplayType.AssetGps ? "VatGpsLatitude" : "VatLocationGpsLatitude";
                            string longitudeFieldName = displayType == AssetGpsDisplayType.AssetGps ? "VatGpsLongitude" : "VatLocationGpsLongitude";

                            // Coordinate columns are chosen by display type as in the by-ID
                            // method, and only assets with both coordinates set are kept.
                            StringBuilder commandText = new StringBuilder(@"select ID as Id, " + latitudeFieldName + " as Latitude, " + longitudeFieldName + " as Longitude, Upc as Upc from Assets where " + latitudeFieldName + " is not null and " + longitudeFieldName + " is not null and " + condition);

                            string filterCondition = null;
                            // A non-empty filterText appends " and " plus the shared filter clause
                            // from AssetsLoadHelper, which is expected to use the @filter
                            // parameter bound below.
                            if (!string.IsNullOrEmpty(filterText))
                            {
                                var conditionBuilder = new StringBuilder(" and ");
                                filterCondition = AssetsLoadHelper.GetFilterQuery();
                                conditionBuilder.Append(filterCondition);

                                commandText.Append(conditionBuilder);
                            }

                            var command = connection.CreateCommand(commandText.ToString());
                            if (!string.IsNullOrEmpty(filterCondition))
                            {
                                // Wrapped in % on both sides for a substring match. For example
                                // "pump" binds as "%pump%".
                                command.Bind("@filter", "%" + filterText + "%");
                            }

                            foreach (Dictionary<string, object> row in command.ExecuteDeferredQuery("Assets"))
                            {
                                AssetWithGpsLocation location = new AssetWithGpsLocation
                                {
                                    Id = DBValueToInt(row["Id"]),
                                    Latitude = DBValueToDouble(row["Latitude"]),
                                    Longitude = DBValueToDouble(row["Longitude"]),
                                    Upc = DBValueToString(row["Upc"])
                                };

                                // region is declared outside the chunk loop, so it is seeded once
                                // by the first point found and then widened by CalculateRegion for
                                // every later point, across all chunks.
                                if (region == null)
                                {
                                    region = new MapRegion
                                    {
                                        MinLatitude = location.Latitude,
                                        MaxLatitude = location.Latitude,
                                        MinLongitude = location.Longitude,
                                        MaxLongitude = location.Longitude
                                    };
                                }

                                MapRegionHelper.CalculateRegion(location, region);
                                res.Add(location);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mesage = ex.Message;
                Log.Error("Cannot get assets gps location by physical location id.", ex);
            }

            return res;
        }

        /// <summary>
        /// Reset modification state to None. for changed assets.
        /// </summary>
        public void Reset()
        {
            // Clears the staged Sys_ModificationType on every pending row. The plain
            // ModificationType is left as it is.
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    var command = connection.CreateCommand("update Assets set Sys_ModificationType = @NoneModificationType where Sys_ModificationType <> @NoneModificationType");
                    command.Bind("@NoneModificationType", AssetModificationType.None);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// A new asset has no committed state to go back to, so it is deleted. An existing asset
        /// only has its staged modification flag cleared.
        /// </summary>
        public void Reset(Asset asset)
        {
            if (asset.IsNew)
            {
                Remove(asset.ID);
            }
            else
            {
                Reset(asset.ID);
            }
        }

        /// <summary>
        /// Reset modification state to None. for changed assets.
        /// </summary>
        public void Reset(int assetId)
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // Same reset as Reset(), limited to one ID. A row that is already None is left
                    // alone.
                    var command = connection.CreateCommand("update Assets set Sys_ModificationType = @NoneModificationType where Sys_ModificationType <> @NoneModificationType and ID = @ID");
                    command.Bind("@ID", assetId);
                    command.Bind("@NoneModificationType", AssetModificationType.None);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Get assets that are not synchronized.
        /// </summary>
        /// <param name="firstResultId">First result id.</param>
        /// <param name="maxResults">Max results count.</param>
        /// <returns>List of assets.</returns>
        public IEnumerable<Asset> GetChangedItems(int firstResultId, int maxResults)
        {
            // Paging by key: rows with ID at or above firstResultId, in ID order, at most
            // maxResults. The next page starts at the last returned ID + 1.
            List<Asset> items = new List<Asset>();

            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // maxResults is written into the SQL as an integer literal. Rows are selected
                    // on plain ModificationType, not the Sys_ copy.
                    var command = connection.CreateCommand("select * from Assets where ID>=@ID and ModificationType <> 0 order by ID LIMIT " + maxResults);
                    command.Bind("@ID", firstResultId);
                    foreach (Dictionary<string, object> row in command.ExecuteDeferredQuery("Assets"))
                    {
                        items.Add(GetItem(row));
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Gets number of asset records in the database.
        /// </summary>
        /// <returns><c>int</c> object.</returns>
        public int GetCount()
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // Total row count with no filter; no DBValueToInt conversion is applied.
                    return connection.CreateCommand("select count(*) from Assets").ExecuteScalar<int>();
                }
            }
        }

        /// <summary>
        /// Sums the counts of each LocationID condition chunk. An ID list that produces no
        /// conditions leaves the total at 0.
        /// </summary>
        public int GetCount(List<int> locationIds)
        {
            int count = 0;

            var queryConditions = GetFilterQueryForIntegerField("LocationID", locationIds, Constants.NumberOfLocationsInQuery);

            foreach (string condition in queryConditions)
            {
                lock (DbLocker)
                {
                    using (ISQLiteConnection connection = GetConnection())
                    {
                        var command = connection.CreateCommand("select count(*) from Assets where " + condition);
                        count += command.ExecuteScalar<int>();
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Test set all assets as changed.
        /// </summary>
        public int Test()
        {
            // Marks every asset as changed (ModificationType 1) and stamps both times with now
            // plus one day (UTC).
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    var command = connection.CreateCommand("update Assets set ModificationType=1, ModificationTime=@ModificationTime, InventoryTime=@ModificationTime");
                    command.Bind("@ModificationTime", DateTime.UtcNow.AddDays(1));
                    return command.ExecuteScalar<int>();
                }
            }
        }

        /// <summary>
        /// Adds new asset record to the database.
        /// </summary>
        /// <param name="item"><c>Asset</c> object to add.</param>
        /// <param name="useOriginalId">use original ID for the asset. Default is false.</param>
        public void Add(Asset item, bool commitChanges, bool useOriginalId = false)
        {
            // The static locker spans the max-ID read and the insert. Two Add calls on any
            // instance cannot both read the same maximum and insert the same new ID. Lock order is
            // locker, then DbLocker.
            lock (locker)
            {
                // With useOriginalId the caller's ID is inserted unchanged; otherwise the next ID
                // is max + 1. For example a table whose largest ID is 41 gives 42, and an empty
                // table gives 1 because GetMaxId returns 0.
                if (!useOriginalId)
                {
                    int id = GetMaxId() + 1;
                    item.ID = id;
                }

                lock (DbLocker)
                {
                    using (ISQLiteConnection connection = GetConnection())
                    {
                        // Called before the insert, as before every other write in this class that
                        // goes through AssetContext queries or triggers.
                        SetupTriggersMode(connection);

                        // The INSERT text comes from AssetContext. Its placeholders must match the
                        // parameters bound below, including the optional ones.
                        var command = connection.CreateCommand(AssetContext.Instance.InsertQuery);

                        command.Bind("@ID", item.ID);
                        command.Bind("@GuidID", item.GuidID.ToString());
                        // A null parent GUID is bound as null. Any other value is bound as its
                        // string form.
                        command.Bind("@ParentAssetGuidID", item.ParentAssetGuidID == null ? null : item.ParentAssetGuidID.ToString());
                        command.Bind("@LocationID", IntToDBValue(item.LocationID));
                        command.Bind("@LocationFullName", StringToDBValue(item.LocationFullName));
                        command.Bind("@Upc", StringToDBValue(item.Upc));
                        command.Bind("@Epc", StringToDBValue(item.Epc));
                        command.Bind("@UserID", IntToDBValue(item.UserID));
                        command.Bind("@InventoryTime", item.InventoryTime);
                        command.Bind("@PrevLocationID", IntToDBValue(item.PrevLocationID));

                        // BeaconID is bound only when beacon devices are enabled in the asset
                        // configuration.
                        if (AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport)
                        {
                            command.Bind(string.Format("@{0}", "BeaconID"), StringToDBValue(item.BeaconID));
                        }

                        // For AssigneeID the capability alone is not enough: the table's actual
                        // columns are read through DatabaseManager on every call, and the value is
                        // bound only if an AssigneeID column exists.
                        if (capabilities != null && capabilities.Contains("DrabeLix.UpdatedAssetAssigning.v1.0"))
                        {
                            DatabaseManager dm = new DatabaseManager();
                            List<DatabaseColumn> columns = dm.GetTableColumns("assets");
                            if (columns.Any(column => column.ColumnName == "AssigneeID"))
                            {
                                command.Bind(string.Format("@{0}", "AssigneeID"), NullableIntToDBValue(item.AssigneeID));
                            }
                        }

                        // PrevLocationFullName is bound unless AssetContext lists it as an ignored
                        // column. GetItem uses the same test when reading.
                        if (!AssetContext.Instance.IgnoreColumn("PrevLocationFullName"))
                        {
                            command.Bind("@PrevLocationFullName", StringToDBValue(item.PrevLocationFullName));
                        }

                        command.Bind("@PrevUserID", IntToDBValue(item.PrevUserID));
                        command.Bind("@PrevInventoryTime", item.PrevInventoryTime);
                        command.Bind("@ModificationTime", item.ModificationTime);
                        command.Bind("@ModificationType", item.ModificationType);

                        // Each optional column is tied to its capability string. Update repeats
                        // these same checks, so both lists need to stay in step.
                        if (capabilities != null && capabilities.Contains("DrabeLix.SaveInventoryType.v1.0"))
                        {
                            command.Bind("@VatInventoryType", item.VatInventoryType);
                        }

                        if (capabilities != null && capabilities.Contains("DrabeLix.AssetAudit.v1.0"))
                        {
                            command.Bind("@OperationList", item.OperationList);
                        }

                        // Binds the configurable extra fields after the fixed ones, from the same
                        // asset configuration used when reading rows in GetItem.
                        DynamicPropertyDbConverter.AddParameters(AssetContext.Instance.AssetConfiguration, command, item);
                        command.ExecuteNonQuery();
                    }
                }

                // update sys columns also if changes for the asset were saved with commitChanges flag later.
                if (!commitChanges)
                {
                    // Runs after DbLocker is released but while locker is still held. It copies
                    // LocationID, InventoryTime and ModificationType into the Sys_ columns for the
                    // new row.
                    UpdateSysColumns(item);
                }
            }
        }

        /// <summary>
        /// Updates asset record in the database.
        /// </summary>
        /// <param name="item"><c>Asset</c> object to update.</param>
        public void Update(Asset item)
        {
            // Update binds the same fixed, optional and dynamic parameters as Add, except GuidID.
            // The asset is found by ID, and the GUID is not rewritten.
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    SetupTriggersMode(connection);

                    // The UPDATE text comes from AssetContext, so the set of columns written is
                    // defined there. The bindings below must cover its placeholders.
                    var command = connection.CreateCommand(AssetContext.Instance.UpdateQuery);

                    command.Bind("@ID", item.ID);
                    command.Bind("@ParentAssetGuidID", item.ParentAssetGuidID == null ? null : item.ParentAssetGuidID.ToString());
                    command.Bind("@LocationID", IntToDBValue(item.LocationID));
                    command.Bind("@LocationFullName", StringToDBValue(item.LocationFullName));
                    command.Bind("@Upc", StringToDBValue(item.Upc));
                    command.Bind("@Epc", StringToDBValue(item.Epc));
                    command.Bind("@UserID", IntToDBValue(item.UserID));
                    command.Bind("@InventoryTime", item.InventoryTime);
                    command.Bind("@PrevLocationID", IntToDBValue(item.PrevLocationID));

                    if (AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport)
                    {
                        command.Bind(string.Format("@{0}", "BeaconID"), StringToDBValue(item.BeaconID));
                    }

                    if (capabilities != null && capabilities.Contains("DrabeLix.UpdatedAssetAssigning.v1.0"))
                    {
                        DatabaseManager dm = new DatabaseManager();
                        List<DatabaseColumn> columns = dm.GetTableColumns("assets");
                        if (columns.Any(column => column.ColumnName == "AssigneeID"))
                        {
                            command.Bind(string.Format("@{0}", "AssigneeID"), NullableIntToDBValue(item.AssigneeID));
                        }
                    }

                    if (!AssetContext.Instance.IgnoreColumn("PrevLocationFullName"))
                    {
                        command.Bind("@PrevLocationFullName", StringToDBValue(item.PrevLocationFullName));
                    }

                    command.Bind("@PrevUserID", IntToDBValue(item.PrevUserID));
                    command.Bind("@PrevInventoryTime", item.PrevInventoryTime);
                    command.Bind("@ModificationTime", item.ModificationTime);
                    command.Bind("@ModificationType", item.ModificationType);

                    if (capabilities != null && capabilities.Contains("DrabeLix.SaveInventoryType.v1.0"))
                    {
                        command.Bind("@VatInventoryType", item.VatInventoryType);
                    }

                    if (capabilities != null && capabilities.Contains("DrabeLix.AssetAudit.v1.0"))
                    {
                        command.Bind("@OperationList", item.OperationList);
                    }

                    DynamicPropertyDbConverter.AddParameters(AssetContext.Instance.AssetConfiguration, command, item);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Updates asset system record in the database.
        /// </summary>
        /// <param name="item"><c>Asset</c> object to update.</param>
        public void UpdateSysColumns(Asset item)
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    UpdateSysColumns(connection, item);
                }
            }
        }

        /// <summary>
        /// Updates asset system record in the database.
        /// </summary>
        /// <param name="item"><c>Asset</c> object to update.</param>
        public void UpdateSysColumns(ISQLiteConnection connection, Asset item)
        {
            string updateCommand = string.Empty;

            // GPS columns are written only when auto-inventory is on and both coordinates are
            // present. A single missing coordinate skips all three GPS columns.
            bool geoLocations = AssetContext.Instance.AssetConfiguration.AutoInventory && item.VatGpsLatitude != null && item.VatGpsLongitude != null;
            bool hasInventoryType = capabilities != null && capabilities.Contains("DrabeLix.SaveInventoryType.v1.0");
            bool hasOperationList = capabilities != null && capabilities.Contains("DrabeLix.AssetAudit.v1.0");

            // Builds the extra SET items as a suffix. For example, with both capabilities and no
            // GPS it becomes ",VatInventoryType = @InventoryType,OperationList = @OperationList".
            if (geoLocations)
            {
                updateCommand += ",VatGpsAccuracy=@VatGpsAccuracy, VatGpsLongitude=@VatGpsLongitude, VatGpsLatitude=@VatGpsLatitude";
            }
            if (hasInventoryType)
            {
                updateCommand += ",VatInventoryType = @InventoryType";
            }
            if (hasOperationList)
            {
                updateCommand += ",OperationList = @OperationList";
            }

            // The staged Sys_ columns always take the asset's current LocationID, InventoryTime
            // and ModificationType; the optional suffix follows them.
            var commandText = string.Format(
                "update Assets set Sys_LocationID = @SysLocationID, Sys_InventoryTime = @SysInventoryTime, Sys_ModificationType = @SysModificationType {0} where ID = @ID", updateCommand);
            var command = connection.CreateCommand(commandText);

            command.Bind("@ID", item.ID);
            command.Bind("@SysLocationID", IntToDBValue(item.LocationID));
            command.Bind("@SysInventoryTime", item.InventoryTime);
            command.Bind("@SysModificationType", item.ModificationType);

            if (geoLocations)
            {
                // A missing accuracy is stored as 0. The coordinates are converted to decimal
                // before binding.
                command.Bind("@VatGpsAccuracy", IntToDBValue(item.VatGpsAccuracy ?? 0));
                command.Bind("@VatGpsLatitude", Convert.ToDecimal(item.VatGpsLatitude));
                command.Bind("@VatGpsLongitude", Convert.ToDecimal(item.VatGpsLongitude));
            }

            if (hasInventoryType)
            {
                // The inventory type enum is stored as its integer value.
                command.Bind("@InventoryType", IntToDBValue((int)item.VatInventoryType));
            }

            if (hasOperationList)
            {
                command.Bind("@OperationList", item.OperationList);
            }

            command.ExecuteNonQuery();
        }

        public void UpdateSensorsValue(Asset asset)
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    UpdateSensorsValue(connection, asset);
                }
            }
        }

        public void UpdateSensorsValue(ISQLiteConnection connection, Asset asset)
        {
            // Nothing happens unless the asset has a beacon ID and reports modified fields.
            if (!string.IsNullOrEmpty(asset.BeaconID) && asset.AreFieldsModified)
            {
                Dictionary<string, int?> parameters = new Dictionary<string, int?>();
                StringBuilder queryBuilder = new StringBuilder("update Assets set ");

                string beaconIdToLower = asset.BeaconID;
                // Only beacons advertising one of the four listed protocols are looked up in
                // BeaconsCache. Any other beacon, or one not in the cache, results in no update.
                BeaconDevice bleDevice = BeaconsCache.Instance.GetBeaconDevice(
                    beaconIdToLower,
                    new[]
                    {
                        BleAdvertisingProtocols.CytaNo,
                        BleAdvertisingProtocols.CytaNo_V2,
                        BleAdvertisingProtocols.CytaNo_RGB,
                        BleAdvertisingProtocols.Ankhmaway
                    });
                if (bleDevice != null)
                {
                    bool hasAnySensorColumn = false;
                    DynamicAssetConfiguration configuration = ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration;

                    // With the battery capability, the device battery value goes to
                    // VatBatteryChargeFromDevice and the sensor-1 column is not written at all.
                    if (capabilities != null && capabilities.Contains("DrabeLix.BatteryLevel.v2.0"))
                    {
                        // VatBatteryChargeFromDevice field.
                        string columnName = "VatBatteryChargeFromDevice";
                        string parameter = "@" + columnName;

                        parameters.Add(parameter, asset.VatBatteryChargeFromDevice);
                        // The first column gets no leading comma, which is why string.Empty fills
                        // the separator slot.
                        queryBuilder.AppendFormat(" {0} {1}={2} ", string.Empty, columnName, parameter);
                        hasAnySensorColumn = true;
                    }
                    else if (!string.IsNullOrEmpty(bleDevice.Sensor1ColumnName))
                    {
                        // The sensor-1 column named by the beacon must also be a configured asset
                        // field. Without one, sensor 1 is skipped.
                        var sensor1Field = configuration.Fields.FirstOrDefault(property => property.Column == bleDevice.Sensor1ColumnName);
                        if (sensor1Field != null)
                        {
                            string parameter = "@" + sensor1Field.Column;

                            // `as int?` yields null for a field value that is not a boxed int, so
                            // such a value is written as NULL.
                            parameters.Add(parameter, sensor1Field.Value(asset) as int?);
                            queryBuilder.AppendFormat(" {0} {1}={2} ", hasAnySensorColumn ? "," : string.Empty, sensor1Field.Column, parameter);
                            hasAnySensorColumn = true;
                        }
                        else
                        {
                            hasAnySensorColumn = false;
                        }
                    }

                    if (!string.IsNullOrEmpty(bleDevice.Sensor2ColumnName))
                    {
                        var sesnor2Field = configuration.Fields.FirstOrDefault(property => property.Column == bleDevice.Sensor2ColumnName);
                        if (sesnor2Field != null)
                        {
                            string parameter = string.Format("@{0}", sesnor2Field.Column);

                            parameters.Add(parameter, sesnor2Field.Value(asset) as int?);
                            // A comma is added only when an earlier column was appended. Battery
                            // plus a sensor-2 column named X gives "update Assets set
                            // VatBatteryChargeFromDevice=@VatBatteryChargeFromDevice  , X=@X
                            // where ID=@ID".
                            queryBuilder.AppendFormat(" {0} {1}={2} ", hasAnySensorColumn ? "," : string.Empty, sesnor2Field.Column, parameter);
                            hasAnySensorColumn = true;
                        }
                        else
                        {
                            hasAnySensorColumn = false;
                        }
                    }

                    queryBuilder.Append(" where ID=@ID");
                }

                // Executed only when at least one column was added. Without that check the SQL
                // would be "update Assets set  where ID=@ID", which is not valid.
                if (parameters.Count > 0)
                {
                    var command = connection.CreateCommand(queryBuilder.ToString());
                    command.Bind("@ID", asset.ID);
                    foreach (var parameter in parameters)
                    {
                        command.Bind(parameter.Key, NullableIntToDBValue(parameter.Value));
                    }
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Updates asset's sys modification type column in the database.
        /// </summary>
        /// <param name="item"><c>Asset</c> object to update.</param>
        public void UpdateSysModificationTypeColumn(Asset item)
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // Like UpdateSysColumns but without the optional columns. Here
                    // Sys_InventoryTime takes the asset's ModificationTime, not its InventoryTime.
                    var command = connection.CreateCommand("update Assets set Sys_LocationID = @SysLocationID, Sys_ModificationType = @SysModificationType, Sys_InventoryTime = @SysInventoryTime where ID = @ID");

                    command.Bind("@ID", item.ID);
                    command.Bind("@SysLocationID", IntToDBValue(item.LocationID));
                    command.Bind("@SysModificationType", item.ModificationType);
                    command.Bind("@SysInventoryTime", item.ModificationTime);

                    command.ExecuteNonQuery();
                }
            }
        }

        public void UpdateGeoLocation(Asset item, GeoLocationPoint geoLocation)
        {
            // A null location does nothing. Every failure is logged and not thrown.
            if (geoLocation != null)
            {
                try
                {
                    try
                    {
                        lock (DbLocker)
                        {
                            using (ISQLiteConnection connection = GetConnection())
                            {
                                // First attempt: match the row by GUID, ignoring case.
                                var command = connection.CreateCommand("update Assets set VatGpsAccuracy=@VatGpsAccuracy, VatGpsLongitude=@VatGpsLongitude, VatGpsLatitude=@VatGpsLatitude where GuidID = @GuidID COLLATE NOCASE");

                                command.Bind("@VatGpsAccuracy", IntToDBValue(geoLocation.Accuracy));
                                command.Bind("@VatGpsLongitude", Convert.ToDecimal(geoLocation.Longitude));
                                command.Bind("@VatGpsLatitude", Convert.ToDecimal(geoLocation.Latitude));
                                command.Bind("@GuidID", item.GuidID.ToString());

                                command.ExecuteNonQuery();
                            }
                        }
                    }
                    catch
                    {
                        // Any exception from the GUID-based update leads to a second attempt keyed
                        // by the numeric ID. Only a failure of that second attempt reaches the
                        // logging catch.
                        lock (DbLocker)
                        {
                            using (ISQLiteConnection connection = GetConnection())
                            {
                                var command = connection.CreateCommand("update Assets set VatGpsAccuracy=@VatGpsAccuracy, VatGpsLongitude=@VatGpsLongitude, VatGpsLatitude=@VatGpsLatitude where ID = @ID");

                                command.Bind("@VatGpsAccuracy", IntToDBValue(geoLocation.Accuracy));
                                command.Bind("@VatGpsLongitude", Convert.ToDecimal(geoLocation.Longitude));
                                command.Bind("@VatGpsLatitude", Convert.ToDecimal(geoLocation.Latitude));
                                command.Bind("@ID", item.ID);

                                command.ExecuteNonQuery();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Cannot update geo location.", ex);
                }
            }
        }

        /// <summary>
        /// Updates geo location in the database.
        /// </summary>
        /// <param name="geoLocation">Geo location.</param>
        /// <returns><c>True</c> if value updated. <c>False</c> otherwise.</returns>
        public bool UpdateGeoLocation(GeoLocationPoint geoLocation)
        {
            bool updated = false;
            if (geoLocation != null)
            {
                try
                {
                    lock (DbLocker)
                    {
                        using (ISQLiteConnection connection = GetConnection())
                        {
                            // Applies one location to every asset with a pending
                            // Sys_ModificationType, not to a single asset.
                            var command = connection.CreateCommand("update Assets set VatGpsAccuracy=@VatGpsAccuracy, VatGpsLongitude=@VatGpsLongitude, VatGpsLatitude=@VatGpsLatitude where Sys_ModificationType <> @NoneModificationType");
                            command.Bind("@VatGpsAccuracy", IntToDBValue(geoLocation.Accuracy));
                            command.Bind("@VatGpsLongitude", Convert.ToDecimal(geoLocation.Longitude));
                            command.Bind("@VatGpsLatitude", Convert.ToDecimal(geoLocation.Latitude));
                            command.Bind("@NoneModificationType", AssetModificationType.None);
                            command.ExecuteNonQuery();
                        }
                    }

                    // Set only after the statement ran without an exception. It does not tell
                    // whether any rows matched.
                    updated = true;
                }
                catch (Exception ex)
                {
                    Log.Error("Cannot update geo location.", ex);
                }
            }

            return updated;
        }

        public void CreateIndexForSelectionStatusColumn()
        {
            // The index is dropped first because "if not exists" would keep an old index.
            // Recreating it picks up the current name-format column from AssetContext.
            RemoveIndexForSelectionStatusColumn();

            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // The index pairs Sys_SelectionStatus with the first field of the configured
                    // name format, and that column name is concatenated into the DDL.
                    connection.CreateCommand("create index if not exists Assets_Idx_Sys_SelectionStatus on Assets(Sys_SelectionStatus, " + AssetContext.Instance.FirstFieldNameInNameFormat + ")").ExecuteNonQuery();
                }
            }
        }

        public void RemoveIndexForSelectionStatusColumn()
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    var command = connection.CreateCommand("DROP INDEX IF EXISTS Assets_Idx_Sys_SelectionStatus");

                    // Failures while dropping the index are swallowed, so
                    // CreateIndexForSelectionStatusColumn still goes on to create it.
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Commit asset's changes.
        /// </summary>
        /// <param name="assetId">Asset id.</param>
        /// <param name="modificationTime">Modification time.</param>
        /// <param name="modificationType">Modification type.</param>
        public void CommitChanges(int assetId, DateTime modificationTime, AssetModificationType modificationType)
        {
            // Locking wrapper for the ID-based commit. The connection overload does the work.
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    CommitChanges(connection, assetId, modificationTime, modificationType);
                }
            }
        }

        /// <summary>
        /// Commit inventoring changes.
        /// </summary>
        /// <param name="assetId">Asset id.</param>
        /// <param name="modificationTime">Modification time.</param>
        /// <param name="modificationType">Modification type.</param>
        public void CommitChanges(Guid assetId, DateTime modificationTime, AssetModificationType modificationType, DateTime? inventoryTime = null, int? locationId = null, int? userId = null)
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // Stays empty unless all three inventory values are given. A call with only
                    // some of them (for example locationId alone) updates only the modification
                    // columns.
                    string inventoryColumns = string.Empty;

                    if (inventoryTime != null && locationId != null && userId != null)
                    {
                        // SetupTriggersMode is called only on the inventory path of this overload.
                        SetupTriggersMode(connection);

                        // Writes the inventory values into both the plain and the Sys_ columns, so
                        // the two sets agree afterwards.
                        inventoryColumns = @",UserID = @UserID, 
Sys_LocationID = @LocationID,
LocationID = @LocationID, 
InventoryTime = @InventoryTime,
Sys_InventoryTime=@InventoryTime";
                    }

                    // The modification time also goes into Sys_InventoryTime, and the modification
                    // type goes into both the plain and the Sys_ column.
                    string comandText = $@" update Assets set ModificationTime = @ModificationTime, Sys_InventoryTime = @ModificationTime, ModificationType = @ModificationType, Sys_ModificationType = @ModificationType
                        {inventoryColumns}
						where GuidID = @GuidID COLLATE NOCASE ";

                    var command = connection.CreateCommand(comandText);

                    command.Bind("@GuidID", assetId.ToString());
                    command.Bind("@ModificationType", modificationType);
                    command.Bind("@ModificationTime", modificationTime);

                    // Same three-way null test as above, so a parameter is bound exactly when its
                    // placeholder was added to the SQL.
                    if (inventoryTime != null && locationId != null && userId != null)
                    {
                        command.Bind("@UserID", userId.Value);
                        command.Bind("@LocationID", locationId.Value);
                        command.Bind("@InventoryTime", inventoryTime.Value);
                    }

                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Commit asset's changes.
        /// </summary>
        /// <param name="assetId">Asset id.</param>
        /// <param name="modificationTime">Modification time.</param>
        /// <param name="modificationType">Modification type.</param>
        public void CommitChanges(ISQLiteConnection connection, int assetId, DateTime modificationTime, AssetModificationType modificationType)
        {
            // Writes the same four modification columns as the GUID overload, keyed by numeric ID,
            // with no inventory columns.
            SetupTriggersMode(connection);

            var commandText = @"update Assets set 
						ModificationTime = @ModificationTime
						,Sys_InventoryTime = @ModificationTime
                        ,ModificationType = @ModificationType
                        ,Sys_ModificationType = @ModificationType
						where ID = @ID";

            var command = connection.CreateCommand(commandText);

            command.Bind("@ID", assetId);
            command.Bind("@ModificationType", modificationType);
            command.Bind("@ModificationTime", modificationTime);

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Commit asset's inventory.
        /// </summary>
        /// <param name="assetId">Asset id.</param>
        /// <param name="userId">User id.</param>
        public void CommitInventory(ISQLiteConnection connection, int assetId, int userId)
        {
            SetupTriggersMode(connection);

            // Promotes the staged values: the Sys_ location, inventory time and modification type
            // become the plain values, and ModificationTime takes the staged inventory time. Sys_
            // columns are left as they are.
            var commandText = @"update Assets set UserID = @UserID, LocationID = Sys_LocationID
                                            , InventoryTime = Sys_InventoryTime, ModificationTime = Sys_InventoryTime
                                            , ModificationType = Sys_ModificationType
                                            where ID = @ID";

            var command = connection.CreateCommand(commandText);

            command.Bind("@UserID", userId);
            command.Bind("@ID", assetId);

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Commit inventory all changed assets.
        /// </summary>
        public void CommitInventory(int userId, bool clearSysModificationType = true)
        {
            // Bulk form of CommitInventory for every row whose staged type carries the Inventoried
            // flag.
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    SetupTriggersMode(connection);

                    // The WHERE clause tests one bit, so a row whose Sys_ModificationType combines
                    // Inventoried with other flags still matches. With clearSysModificationType
                    // the same statement resets Sys_ModificationType. SQL evaluates every SET
                    // expression from the old row values, so ModificationType still receives the
                    // staged value before it is cleared.
                    var commandText = string.Format(@"update Assets set UserID = @UserID, LocationID = Sys_LocationID
                                            , InventoryTime = Sys_InventoryTime, ModificationTime = Sys_InventoryTime
                                            , ModificationType = Sys_ModificationType
                                            {0} where (Sys_ModificationType & @InventoriedModificationType) = @InventoriedModificationType", clearSysModificationType ? ", Sys_ModificationType = @NoneModificationType" : string.Empty);

                    var command = connection.CreateCommand(commandText);

                    command.Bind("@UserID", userId);
                    command.Bind("@InventoriedModificationType", AssetModificationType.Inventoried);

                    // @NoneModificationType is bound only when its placeholder was added to the
                    // SQL.
                    if (clearSysModificationType)
                    {
                        command.Bind("@NoneModificationType", AssetModificationType.None);
                    }

                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Clear Sys Modification Type column for all assets.
        /// </summary>
        public void ClearSysModificationType()
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // Unlike CommitInventory, this clears every staged flag without copying
                    // anything into the plain columns.
                    var commandText = @"update Assets set Sys_ModificationType =@NoneModificationType where Sys_ModificationType <> @NoneModificationType";

                    var command = connection.CreateCommand(commandText);

                    command.Bind("@NoneModificationType", AssetModificationType.None);

                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Get number of assets sharing the same UPC (exclude given asset).
        /// </summary>
        /// <param name="id">Asset id to exclude.</param>
        /// <param name="upc">Asset upc.</param>
        /// <returns>Number of assets sharing the same UPC.</returns>
        public int GetCountWithTheSameUpc(int id, string upc, bool allowMultiTags)
        {
            // Used for duplicate checks: the asset's own ID is excluded, so 0 means no other asset
            // uses this UPC.
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    string commandText;
                    if (allowMultiTags)
                    {
                        // With multi-tags, an asset counts once if its own Upc matches or if any
                        // of its AssetTags rows do. The parentheses keep "ID <> @ID" applied to
                        // both branches.
                        commandText = "select count(*) from Assets where ID <> @ID and (Upc = @Upc COLLATE NOCASE or ID in (select AssetID from AssetTags where Upc = @Upc COLLATE NOCASE))";
                    }
                    else
                    {
                        commandText = "select count(*) from Assets where ID <> @ID and Upc = @Upc COLLATE NOCASE";
                    }

                    var command = connection.CreateCommand(commandText);

                    command.Bind("@ID", id);
                    command.Bind("@Upc", upc);

                    return DBValueToInt(command.ExecuteScalar<int>());
                }
            }
        }

        /// <summary>
        /// Get number of assets sharing the same EPC (exclude given asset).
        /// </summary>
        /// <param name="id">Asset id to exclude.</param>
        /// <param name="epc">Asset epc.</param>
        /// <returns>Number of assets sharing the same EPC.</returns>
        public int GetCountWithTheSameEpc(int id, string epc, bool allowMultiTags)
        {
            // EPC version of the duplicate count, with the same exclusion and multi-tag rules as
            // the UPC one.
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    string commandText;
                    if (allowMultiTags)
                    {
                        commandText = "select count(*) from Assets where ID <> @ID and (Epc = @Epc COLLATE NOCASE or ID in (select AssetID from AssetTags where Epc = @Epc COLLATE NOCASE))";
                    }
                    else
                    {
                        commandText = "select count(*) from Assets where ID <> @ID and Epc = @Epc COLLATE NOCASE";
                    }

                    var command = connection.CreateCommand(commandText);

                    command.Bind("@ID", id);
                    command.Bind("@Epc", epc);

                    return DBValueToInt(command.ExecuteScalar<int>());
                }
            }
        }

        /// <summary>
        /// Get number of assets sharing the same BeaconId (exclude given asset).
        /// </summary>
        /// <param name="id">Asset id to exclude.</param>
        /// <param name="beaconID">Asset beacon id.</param>
        /// <returns>Number of assets sharing the same beaconId.</returns>
        public int GetCountWithTheSameBeaconID(int id, string beaconID, bool allowMultiTags)
        {
            // Beacon version of the duplicate count, with the same exclusion and multi-tag rules.
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    string commandText;
                    if (allowMultiTags)
                    {
                        commandText = "select count(*) from Assets where ID <> @ID and (BeaconID = @BeaconID COLLATE NOCASE or ID in (select AssetID from AssetTags where BeaconID = @BeaconID COLLATE NOCASE))";
                    }
                    else
                    {
                        commandText = "select count(*) from Assets where ID <> @ID and BeaconID = @BeaconID COLLATE NOCASE";
                    }

                    var command = connection.CreateCommand(commandText);

                    command.Bind("@ID", id);
                    command.Bind("@BeaconID", beaconID);

                    return DBValueToInt(command.ExecuteScalar<int>());
                }
            }
        }

        /// <summary>
        /// Gets assets inventoried info.
        /// </summary>
        /// <param name="locationIds">Locations identifiers to filter assets.</param>
        /// <returns>Dictionary of inventory date to number of assets inventoried at such date.</returns>
        public Dictionary<DateTime, int> GetAssetsInventoried(List<int> locationIds, DateTime? startDate, DateTime? endDate)
        {
            // Maps each inventory timestamp to the number of assets recorded with it, within the
            // date range and locations.
            Dictionary<DateTime, int> assetsInventoried = new Dictionary<DateTime, int>();

            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // Grouping by ID makes each row stand for one asset with a count of 1. The
                    // totals per date come from the accumulation in the loop below.
                    string commandText = @"select count(distinct ID) as AssetsCount, InventoryTime as InventoryDate
                                from Assets where LocationID in (@LocationIDs) and InventoryTime between @StartDate and @EndDate 
                                group by ID";

                    var command = connection.CreateCommand(commandText);

                    // The location list is bound through BindArray for the IN (@LocationIDs)
                    // placeholder.
                    command.BindArray("@LocationIDs", locationIds);
                    command.Bind("@StartDate", startDate);
                    command.Bind("@EndDate", endDate);

                    foreach (Dictionary<string, object> row in command.ExecuteQuery("Assets"))
                    {
                        object inventoryDate = row["InventoryDate"];
                        int assetsCount = DBValueToInt(row["AssetsCount"]);

                        // Each row's timestamp is parsed from its text form and added to the
                        // running total for that key. For example, two assets with the same
                        // InventoryTime give that key the value 2.
                        if (assetsCount > 0)
                        {
                            DateTime key = DateTime.Parse(DBValueToString(inventoryDate));

                            int currentCount;
                            if (!assetsInventoried.TryGetValue(key, out currentCount))
                            {
                                currentCount = 0;
                            }

                            assetsInventoried[DateTime.Parse(DBValueToString(inventoryDate))] = assetsCount + currentCount;
                        }
                    }

                    return assetsInventoried;
                }
            }
        }

        /// <summary>
        /// Gets total count of assets lost/missing.
        /// </summary>
        /// <param name="inspectionDate">Inventory date.</param>
        /// <param name="locationIds">Locations identifiers.</param>
        /// <returns>Number of assets lost/missing.</returns>
        public int GetCountLostByLocation(DateTime inspectionDate, List<int> locationIds)
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // An asset counts as lost when its InventoryTime is before the inspection
                    // date. A missing InventoryTime is treated as 1900-01-01, so it counts unless
                    // that is also the inspection date. When the bound inspection date equals
                    // '1900-01-01', every asset in the locations is counted.
                    string commandText = @"select count(distinct ast.ID)
                                from Assets ast
                                where ast.LocationID in (@LocationIDs) and (@InspectionDate = '1900-01-01' or (IfNull(ast.InventoryTime,'1900-01-01') < @InspectionDate))";

                    var command = connection.CreateCommand(commandText);
                    command.Bind("@InspectionDate", inspectionDate);
                    command.BindArray("@LocationIDs", locationIds);

                    return DBValueToInt(command.ExecuteScalar<int>());
                }
            }
        }

        /// <summary>
        /// Gets total count of assets inventoried in the wrong location.
        /// </summary>
        /// <param name="locationIds">Locations identifiers.</param>
        /// <returns>Number of assets inventoried in the wrong location.</returns>
        public int GetCountExceptionByLocation(List<int> locationIds)
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // An asset counts when its current location differs from its previous one, or
                    // when it has no previous location at all.
                    string commandText = @"select count(distinct ast.ID)
                                from Assets ast
                                where ast.LocationID in (@LocationIDs) and (ast.LocationID <> ast.PrevLocationID or ast.PrevLocationID is null)";

                    var command = connection.CreateCommand(commandText);
                    command.BindArray("@LocationIDs", locationIds);

                    return DBValueToInt(command.ExecuteScalar<int>());
                }
            }
        }

        /// <summary>
        /// Gets mapping of asset ids and corresponding beacon ids.
        /// </summary>
        /// <param name="locationIds">Locations identifiers.</param>
        /// <returns>Mapping of asset ids and corresponding beacon ids.</returns>
        public Dictionary<int, string> GetAssetsBeaconIDByLocation(List<int> locationIds)
        {
            Dictionary<int, string> res = new Dictionary<int, string>();

            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // Null and empty beacon IDs are left out, so every value in the result is a
                    // non-empty string.
                    string commandText = @"select ID, BeaconID from Assets where LocationID in (@LocationIDs) and (BeaconID is not null and BeaconID <> '')";

                    var command = connection.CreateCommand(commandText);
                    command.BindArray("@LocationIDs", locationIds);

                    foreach (Dictionary<string, object> row in command.ExecuteQuery("Assets"))
                    {
                        int id = DBValueToInt(row["ID"]);
                        string beaconID = DBValueToString(row["BeaconID"]);

                        res.Add(id, beaconID);
                    }

                    return res;
                }
            }
        }

        public bool IsAssetWithLowBatteryLevel(int assetId, string sensor1ColumnName, int sensor1CriticalValue)
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // The sensor column name is formatted into the SQL. The result is true only
                    // when the critical value and the stored reading are both above zero and the
                    // reading is below the critical value. For example, critical 20 with reading
                    // 15 gives true, and a reading of 0 gives false.
                    var commandText = string.Format(@"select count(1) from Assets where ID = @AssetID and @Sensor1CriticalValue > 0 and {0} > 0 and @Sensor1CriticalValue > {0}", sensor1ColumnName);
                    var command = connection.CreateCommand(commandText);
                    command.Bind("@AssetID", assetId);
                    command.Bind("@Sensor1CriticalValue", sensor1CriticalValue);

                    return DBValueToInt(command.ExecuteScalar<int>()) != 0;
                }
            }
        }

        /// <summary>
        /// Maps a full Assets row to an Asset. The required columns go straight into the
        /// constructor, and optional columns are read only when the row contains them, so queries
        /// with fewer columns still map.
        /// </summary>
        public static Asset GetItem(Dictionary<string, object> row)
        {
            object inventoryTimeValue = row["InventoryTime"];
            // A null InventoryTime becomes Constants.DateTimeMinValue, not DateTime.MinValue. The
            // same applies to PrevInventoryTime.
            DateTime InventoryTime = inventoryTimeValue == null ? Constants.DateTimeMinValue : (DateTime)inventoryTimeValue;
            object prevInventoryTimeValue = row["PrevInventoryTime"];
            DateTime PrevInventoryTime = prevInventoryTimeValue == null ? Constants.DateTimeMinValue : (DateTime)prevInventoryTimeValue;

            string prevLocationFullName = string.Empty;
            // This must match the ignore test used in Add and Update. When the column is ignored
            // it may be absent from the row, and the name stays empty.
            if (!AssetContext.Instance.IgnoreColumn("PrevLocationFullName"))
            {
                prevLocationFullName = DBValueToString(row["PrevLocationFullName"]);
            }

            // ID and ModificationTime are cast directly and must be non-null. ModificationType is
            // converted through Convert.ToInt32 before the enum cast, so any integral storage type
            // works.
            Asset item = new Asset((int)row["ID"], DBValueToGuid(row["GuidID"]), DBValueToInt(row["LocationID"]), DBValueToString(row["LocationFullName"]), DBValueToString(row["Upc"]), DBValueToString(row["Epc"]), DBValueToInt(row["UserID"]), InventoryTime, DBValueToInt(row["PrevLocationID"]), prevLocationFullName, DBValueToInt(row["PrevUserID"]), PrevInventoryTime, (DateTime)row["ModificationTime"], (AssetModificationType)Convert.ToInt32(row["ModificationType"]), DBValueToByteArray(row["VatSignature"]), DBValueToString(row["VatSignatureLastName"]), DBValueToString(row["VatSignatureFirstName"]), DBValueToNullableGuid(row["ParentAssetGuidID"]));
            if (row.ContainsKey("BeaconID"))
            {
                object beaconID = row["BeaconID"];
                item.BeaconID = beaconID == null ? null : Convert.ToString(beaconID);
            }
            if (row.ContainsKey("VatInventoryType"))
            {
                object value = row["VatInventoryType"];
                // A missing inventory type becomes the enum default.
                item.VatInventoryType = value == null ? default(InventoryType) : (InventoryType)Convert.ToInt32(value);
            }
            if (row.ContainsKey("VatGpsLatitude"))
            {
                object value = row["VatGpsLatitude"];
                // The GPS columns become nullable decimals, so NULL stays null instead of turning
                // into 0.
                item.VatGpsLatitude = value != null ? new Decimal?(Convert.ToDecimal(value)) : null;
            }
            if (row.ContainsKey("VatGpsLongitude"))
            {
                object value = row["VatGpsLongitude"];
                item.VatGpsLongitude = value != null ? new Decimal?(Convert.ToDecimal(value)) : null;
            }
            if (row.ContainsKey("VatLocationGpsLatitude"))
            {
                object value = row["VatLocationGpsLatitude"];
                item.VatLocationGpsLatitude = value != null ? new Decimal?(Convert.ToDecimal(value)) : null;
            }
            if (row.ContainsKey("VatLocationGpsLongitude"))
            {
                object value = row["VatLocationGpsLongitude"];
                item.VatLocationGpsLongitude = value != null ? new Decimal?(Convert.ToDecimal(value)) : null;
            }
            if (row.ContainsKey("VatGpsAccuracy"))
            {
                object value = row["VatGpsAccuracy"];
                item.VatGpsAccuracy = value != null ? new int?(Convert.ToInt32(value)) : null;
            }
            if (row.ContainsKey("AssigneeID"))
            {
                object value = row["AssigneeID"];
                item.AssigneeID = value != null ? new int?(Convert.ToInt32(value)) : null;
            }
            if (row.ContainsKey("VatBatteryCharge"))
            {
                object value = row["VatBatteryCharge"];
                item.VatBatteryCharge = value != null ? new int?(Convert.ToInt32(value)) : null;
            }
            if (row.ContainsKey("VatBatteryChargeFromDevice"))
            {
                object value = row["VatBatteryChargeFromDevice"];
                item.VatBatteryChargeFromDevice = value != null ? new int?(Convert.ToInt32(value)) : null;
            }
            if (row.ContainsKey("OperationList"))
            {
                object value = row["OperationList"];
                // Read as a byte and widened to short before the enum cast. NULL gives 0, and
                // Convert.ToByte throws OverflowException for a stored value outside 0 to 255.
                item.OperationList = (AssetOperationType)(short)(value != null ? Convert.ToByte(value) : 0);
            }

            // The configured dynamic fields are filled last, on the same object, from the same
            // configuration that Add and Update use to bind them.
            DynamicPropertyDbConverter.FillProperties(AssetContext.Instance.AssetConfiguration, row, item);

            return item;
        }

        public static Asset GetItem(Dictionary<string, object> row, bool processSystemFields)
        {
            // System values are used only when asked for and when the row has a pending staged
            // change; otherwise the plain columns are read.
            bool useSysFields = processSystemFields && Convert.ToInt32(row["Sys_ModificationType"]) != 0;

            // Inventory time, location and modification type come from the Sys_ columns when
            // useSysFields is true. All other values always come from the plain columns.
            object inventoryTimeValue = row[useSysFields ? "Sys_InventoryTime" : "InventoryTime"];
            DateTime InventoryTime = inventoryTimeValue == null ? Constants.DateTimeMinValue : (DateTime)inventoryTimeValue;
            object prevInventoryTimeValue = row["PrevInventoryTime"];
            DateTime PrevInventoryTime = prevInventoryTimeValue == null ? Constants.DateTimeMinValue : (DateTime)prevInventoryTimeValue;
            string prevLocationFullName = string.Empty;
            if (!AssetContext.Instance.IgnoreColumn("PrevLocationFullName"))
            {
                prevLocationFullName = DBValueToString(row["PrevLocationFullName"]);
            }
            Asset item = new Asset((int)row["ID"], DBValueToGuid(row["GuidID"]), DBValueToInt(row[useSysFields ? "Sys_LocationID" : "LocationID"]), DBValueToString(row["LocationFullName"]), DBValueToString(row["Upc"]), DBValueToString(row["Epc"]), DBValueToInt(row["UserID"]), InventoryTime, DBValueToInt(row["PrevLocationID"]), prevLocationFullName, DBValueToInt(row["PrevUserID"]), PrevInventoryTime, (DateTime)row["ModificationTime"], (AssetModificationType)Convert.ToInt32(row[useSysFields ? "Sys_ModificationType" : "ModificationType"]), DBValueToByteArray(row["VatSignature"]), DBValueToString(row["VatSignatureLastName"]), DBValueToString(row["VatSignatureFirstName"]), DBValueToNullableGuid(row["ParentAssetGuidID"]));

            // This overload reads no GPS columns, so those properties are not set by it.
            if (row.ContainsKey("AssigneeID"))
            {
                object value = row["AssigneeID"];
                item.AssigneeID = value != null ? new int?(Convert.ToInt32(value)) : null;
            }

            if (row.ContainsKey("BeaconID"))
            {
                object beaconID = row["BeaconID"];
                item.BeaconID = beaconID == null ? null : Convert.ToString(beaconID);
            }

            if (row.ContainsKey("VatInventoryType"))
            {
                object value = row["VatInventoryType"];
                item.VatInventoryType = value == null ? default(InventoryType) : (InventoryType)Convert.ToInt32(value);
            }

            if (row.ContainsKey("VatBatteryCharge"))
            {
                object value = row["VatBatteryCharge"];
                item.VatBatteryCharge = value != null ? new int?(Convert.ToInt32(value)) : null;
            }

            if (row.ContainsKey("VatBatteryChargeFromDevice"))
            {
                object value = row["VatBatteryChargeFromDevice"];
                item.VatBatteryChargeFromDevice = value != null ? new int?(Convert.ToInt32(value)) : null;
            }

            if (row.ContainsKey("OperationList"))
            {
                object value = row["OperationList"];
                item.OperationList = (AssetOperationType)(short)(value != null ? Convert.ToByte(value) : 0);
            }

            DynamicPropertyDbConverter.FillProperties(AssetContext.Instance.AssetConfiguration, row, item);

            return item;
        }

        /// <summary>
        /// Deletes asset from the database.
        /// </summary>
        /// <param name="id">Asset identifier.</param>
        public void Remove(int id)
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // SetupTriggersMode is called before the delete, as before the other writes.
                    // AssetTags rows are not touched by this statement.
                    SetupTriggersMode(connection);

                    var command = connection.CreateCommand("delete from Assets where ID = @ID");
                    command.Bind("@ID", id);

                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Gets maximal asset identifier in the database.
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            // Any failure, like an empty table through IFNULL, returns 0, which makes the next ID
            // assigned by Add equal to 1.
            try
            {
                lock (DbLocker)
                {
                    using (ISQLiteConnection connection = GetConnection())
                    {
                        return connection.CreateCommand("select IFNULL(MAX(ID), 0) from Assets").ExecuteScalar<int>();
                    }
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets  expected assets count.
        /// </summary>
        /// <returns></returns>
        public int GetExpectedAssetsCount(int locationID)
        {
            int result = 0;
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // Counts assets whose current and previous locations both equal locationID.
                    // The different IfNull defaults (-2 and 0) mean that when locationID is 0, a
                    // row with a null LocationID is not counted.
                    var command = connection.CreateCommand("select count(*) from Assets where IfNull(LocationID,-2)=@locationID and IfNull(PrevLocationID,0)=@locationID");
                    command.Bind("@locationID", locationID);
                    result = DBValueToInt(command.ExecuteScalar<int>());
                }
            }
            return result;
        }

        /// <summary>
        /// Gets ids of expected assets read since the inventory start.
        /// </summary>
        /// <returns></returns>
        public List<int> GetExpectedReadAssetsIds(int locationID, DateTime inventoryStartDate)
        {
            var result = new List<int>();
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // Keeps assets expected at the location (previous location) that were staged
                    // at that same location after the inventory start and still carry a pending
                    // staged change.
                    var command = connection.CreateCommand("select ID from Assets where IfNull(PrevLocationID,-2)=@locationID and IfNull(Sys_LocationID,-2)=@locationID and Sys_InventoryTime>@inventoryStartDate and Sys_ModificationType>0");
                    command.Bind("@locationID", locationID);
                    command.Bind("@inventoryStartDate", inventoryStartDate);
                    foreach (Dictionary<string, object> row in command.ExecuteQuery("Assets"))
                    {
                        result.Add((int)row["ID"]);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes assets which were not changed from the database.
        /// </summary>
        public void ClearNotChangedAssets()
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // Removes every row whose plain ModificationType is 0; only locally changed
                    // assets remain.
                    string commandText = "delete from Assets where ModificationType = 0";

                    connection.CreateCommand(commandText).ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Calculates number of assets without upc for modified locations.
        /// </summary>
        public void CalculateUnassociatedAssetsForModifiedLocations()
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // Both steps run on one connection under one lock, so the ID list and the
                    // recount see the same data.
                    var locationsIds = GetModifiedLocationsIds(connection);
                    CalculateUnassociatedAssetsForLocations(connection, locationsIds);
                }
            }
        }

        public void CalculateUnassociatedAssetsForLocation(Asset asset)
        {
            // Only non-zero location IDs are used, and the previous location is added only when it
            // differs from the current one. For example, LocationID 5 with PrevLocationID 5 gives
            // [5].
            List<int> locationsIds = new List<int>();

            if (asset.LocationID != 0)
            {
                locationsIds.Add(asset.LocationID);
            }

            if (asset.PrevLocationID != 0 && asset.PrevLocationID != asset.LocationID)
            {
                locationsIds.Add(asset.PrevLocationID);
            }

            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    CalculateUnassociatedAssetsForLocations(connection, locationsIds);
                }
            }
        }

        public void CalculateUnassociatedAssetsForLocation(int locationId)
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    CalculateUnassociatedAssetsForLocations(connection, new List<int> { locationId });
                }
            }
        }

        /// <summary>
        /// Recounts every leaf location from its own assets. An asset counts as unassociated when
        /// both UPC and EPC are empty or null, and also its beacon ID when beacon support is on.
        /// </summary>
        public void CalculateUnassociatedAssetsForLocations()
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    SetupTriggersMode(connection);

                    string syncColumn = string.Empty;
                    string andBeaconNullOrEmpty = string.Empty;
                    if (AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport)
                    {
                        andBeaconNullOrEmpty = " and IfNull(a.BeaconID,'')='' ";
                    }

                    // {0} adds the beacon condition when enabled, and {1} receives syncColumn.
                    var commandText = string.Format(
@"update Locations set 
UnAssociatedAssetsCount = (select count(a.ID) as c from ASSETS a where a.LocationID=Locations.ID and IfNull(a.Upc,'')='' and IfNull(a.Epc,'')='' {0})
{1}
where 
IsLeaf=1"
, andBeaconNullOrEmpty
, syncColumn);

                    connection.CreateCommand(commandText).ExecuteNonQuery();
                }
            }
        }

        public void CalculateUnassociatedAssetsForLocations(IList<int> locationsIds)
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    CalculateUnassociatedAssetsForLocations(connection, locationsIds);
                }
            }
        }

        /// <summary>
        /// Recounts only the given locations. A null or empty list does nothing.
        /// </summary>
        public void CalculateUnassociatedAssetsForLocations(ISQLiteConnection connection, IList<int> locationsIds)
        {
            if (locationsIds != null && locationsIds.Count > 0)
            {
                SetupTriggersMode(connection);

                string syncColumn = string.Empty;
                string andBeaconNullOrEmpty = string.Empty;
                if (AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport)
                {
                    andBeaconNullOrEmpty = " and IfNull(a.BeaconID,'')='' ";
                }

                // New value = sum of the children's stored counts + this location's own
                // unassociated assets. For example, children holding 3 and 1 plus 2 direct assets
                // give 6. The IDs are joined into the IN list as text.
                var commandText = string.Format(
@"update Locations set 
UnAssociatedAssetsCount = IfNull((select sum(l.UnAssociatedAssetsCount) from Locations l where L.ParentID = Locations.ID),0)
+ max(IfNull((select count(a.ID) as c from ASSETS a 
where a.LocationID=Locations.ID and IfNull(a.Upc,'')='' and IfNull(a.Epc,'')='' {1}),0), 0)
{2}
WHERE ID IN ({0})
"
, string.Join(",", locationsIds)
, andBeaconNullOrEmpty
, syncColumn);

                connection.CreateCommand(commandText).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Create all indexes.
        /// </summary>
        public void CreateIndexes()
        {
            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // "if not exists" makes this safe to call repeatedly. These two indexes serve
                    // the many filters on ModificationType and Sys_ModificationType above.
                    connection.CreateCommand("create index if not exists Assets_Sys_ModificationType ON Assets(Sys_ModificationType Asc)").ExecuteNonQuery();
                    connection.CreateCommand("create index if not exists Assets_ModificationType ON Assets(ModificationType Asc)").ExecuteNonQuery();
                }
            }
        }

        public void DeleteNewAssets(ISQLiteConnection connection)
        {
            // Deletes every row whose ModificationType carries the New bit, whatever other flags
            // it has.
            string commandText = string.Format("DELETE FROM Assets where ModificationType & {0} = {1}", (int)AssetModificationType.New, (int)AssetModificationType.New);
            connection.CreateCommand(commandText).ExecuteNonQuery();
        }

        public void DeleteDeletedAssets(ISQLiteConnection connection)
        {
            // inc_db is an attached SQLite database. Its RemovedAssets rows remove local assets by
            // numeric ID first.
            string deleteAssetsSql = "DELETE FROM Assets WHERE ID in (SELECT AssetID FROM inc_db.RemovedAssets)";
            connection.CreateCommand(deleteAssetsSql).ExecuteNonQuery();

            try
            {
                // Then by GUID, upper-cased on both sides so that letter case does not matter.
                // Errors from this second pass are swallowed, so a RemovedAssets table without
                // AssetGuidID still lets the ID pass stand.
                deleteAssetsSql = "DELETE FROM Assets WHERE upper(GuidID) in (SELECT upper(AssetGuidID) FROM inc_db.RemovedAssets where AssetGuidID is not null)";
                connection.CreateCommand(deleteAssetsSql).ExecuteNonQuery();
            }
            catch { }
        }

        /// <summary>
        /// Merges the attached inc_db into Assets in a fixed order: removed assets, locally new
        /// assets, and local copies of incoming GUIDs are deleted, then the incoming rows are
        /// inserted, and finally all ModificationType values are cleared. SetupTriggersMode is
        /// called again before each write group.
        /// </summary>
        public void ApplyIncrementalChanges(ISQLiteConnection connection)
        {
            SetupTriggersMode(connection);
            DeleteDeletedAssets(connection);

            SetupTriggersMode(connection);
            DeleteNewAssets(connection);

            // Deleting by GUID first stops an incoming row with a different numeric ID from
            // leaving a stale local copy of the same asset.
            string deleteAssetsSql = "DELETE FROM Assets WHERE upper(GuidID) in (SELECT upper(GuidID) FROM inc_db.Assets where GuidID is not null)";
            connection.CreateCommand(deleteAssetsSql).ExecuteNonQuery();

            // The column list comes from the local table, so the insert copies exactly those
            // columns and inc_db.Assets must have all of them.
            var assetsTableColumns = new DatabaseManager().GetTableColumns("Assets");
            string columns = string.Join(",", assetsTableColumns.Select(column => column.ColumnName));
            string insSQLaste =
                "INSERT OR REPLACE INTO Assets \r\n" +
                "(" + columns + ") \r\n" +
                "SELECT \r\n" +
                columns +
                "\r\nFROM inc_db.Assets";

            SetupTriggersMode(connection);
            try
            {
                // On any error the insert is retried without VatInventoryType and
                // ParentAssetGuidID, so those columns keep their defaults for the merged rows.
                connection.CreateCommand(insSQLaste).ExecuteNonQuery();
            }
            catch
            {
                // VatInventoryType column appeared in later versions.
                columns = string.Join(",",
                    assetsTableColumns
                    .Where(column => column.ColumnName != "VatInventoryType" && column.ColumnName != "ParentAssetGuidID")
                    .Select(column => column.ColumnName));
                insSQLaste =
                "INSERT OR REPLACE INTO Assets \r\n" +
                "(" + columns + ") \r\n" +
                "SELECT \r\n" +
                columns +
                "\r\nFROM inc_db.Assets";

                connection.CreateCommand(insSQLaste).ExecuteNonQuery();
            }

            string updateModificationtype = "update Assets set ModificationType = 0 where ModificationType > 0";
            // After the merge no row is marked as changed, so GetChangedCount returns 0 until new
            // edits happen.
            connection.CreateCommand(updateModificationtype).ExecuteNonQuery();
        }

        /// <summary>
        /// Checks if asset field is unique.
        /// </summary>
        /// <param name="asset">Asset to check field value on.</param>
        /// <param name="fieldConfiguration">Field configuration.</param>
        /// <param name="value">Value to check.</param>
        /// <returns></returns>
        public bool CheckIfAssetFieldIsUnique(Asset asset, DynamicFieldConfiguration fieldConfiguration, object value)
        {
            // Null, empty or whitespace values count as unique without a query.
            var result = true;

            if (string.IsNullOrWhiteSpace(value != null ? value.ToString() : null))
            {
                return result;
            }

            lock (DbLocker)
            {
                using (ISQLiteConnection connection = GetConnection())
                {
                    // The column name comes from the field configuration and is formatted into the
                    // SQL. The value is bound and compared as text, and the asset itself is
                    // excluded by GUID, ignoring case.
                    string commandText = "select count(*) from Assets where GuidID!=@GuidID COLLATE NOCASE AND " + fieldConfiguration.Column + "=@ColumnValue";
                    var command = connection.CreateCommand(commandText);
                    command.Bind("@GuidID", asset.GuidID.ToString());
                    command.Bind("@ColumnValue", value.ToString());

                    result = command.ExecuteScalar<int>() == 0;
                }
            }

            return result;
        }

        #region Private methods.

        /// <summary>
        /// Used by CalculateUnassociatedAssetsForModifiedLocations on its already open connection.
        /// The IDs are cast directly, so the columns must hold integers.
        /// </summary>
        private List<int> GetModifiedLocationsIds(ISQLiteConnection connection)
        {
            HashSet<int> modifiedLocationsIds = new HashSet<int>();

            // Collects both the current and the previous location of pending assets. The HashSet
            // removes duplicates. A null location is skipped.
            var command = connection.CreateCommand("select LocationID, PrevLocationID from Assets where Sys_ModificationType <> @NoneModificationType");
            command.Bind("@NoneModificationType", AssetModificationType.None);

            foreach (Dictionary<string, object> dictionary in command.ExecuteDeferredQuery("Assets"))
            {
                if (dictionary["LocationID"] != null)
                {
                    modifiedLocationsIds.Add((int)dictionary["LocationID"]);
                }
                if (dictionary["PrevLocationID"] != null)
                {
                    modifiedLocationsIds.Add((int)dictionary["PrevLocationID"]);
                }
            }

            return modifiedLocationsIds.ToList();
        }
        #endregion

        /// <summary>
        /// Detaches the asset from its parent and then detaches all of its stored children. Each
        /// change is committed and written on its own, so an exception partway through is logged
        /// and the changes already made remain.
        /// </summary>
        public void BreakParentChildAssociation(Asset asset)
        {
            try
            {
                // Reloaded by GUID so the stored parent link is checked, not the one on the passed
                // object.
                Asset item = Get(asset.GuidID);
                if (item != null && item.ParentAssetGuidID != null)
                {
                    item.ParentAssetGuidID = null;
                    item.MarkModification(AssetModificationType.UpdatedParentChild);
                    item.MarkOperationType(AssetOperationType.ParentChildAssociation);
                    // CommitChanges writes the modification columns. Update then writes the
                    // cleared parent GUID and the remaining fields. Recounting the locations
                    // follows the write.
                    CommitChanges(item.GuidID, item.ModificationTime, item.ModificationType, null);
                    Update(item);
                    this.CalculateUnassociatedAssetsForLocation(item);
                }

                // Children are read from the database by parent GUID, so only stored links are
                // broken.
                List<Asset> items = this.GetChildren(asset.GuidID);
                if (items != null)
                {
                    foreach (Asset child in items)
                    {
                        child.ParentAssetGuidID = null;
                        child.MarkModification(AssetModificationType.UpdatedParentChild);
                        child.MarkOperationType(AssetOperationType.ParentChildAssociation);
                        CommitChanges(child.GuidID, child.ModificationTime, child.ModificationType, null);
                        Update(child);
                        this.CalculateUnassociatedAssetsForLocation(child);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Parent/Child failed", ex);
            }
        }

        /// <summary>
        /// Like the single-argument overload, but only the listed children are detached, each
        /// reloaded by GUID. Entries no longer in the database are skipped.
        /// </summary>
        public void BreakParentChildAssociation(Asset asset, List<Asset> childrenAssets)
        {
            try
            {
                Asset item = Get(asset.GuidID);
                if (item != null && item.ParentAssetGuidID != null)
                {
                    item.ParentAssetGuidID = null;
                    item.MarkModification(AssetModificationType.UpdatedParentChild);
                    item.MarkOperationType(AssetOperationType.ParentChildAssociation);
                    CommitChanges(item.GuidID, item.ModificationTime, item.ModificationType, null);
                    Update(item);
                    this.CalculateUnassociatedAssetsForLocation(item);
                }

                if (childrenAssets != null)
                {
                    foreach (Asset parsed in childrenAssets)
                    {
                        var child = Get(parsed.GuidID);
                        if (child != null)
                        {
                            child.ParentAssetGuidID = null;
                            child.MarkModification(AssetModificationType.UpdatedParentChild);
                            child.MarkOperationType(AssetOperationType.ParentChildAssociation);
                            CommitChanges(child.GuidID, child.ModificationTime, child.ModificationType, null);
                            Update(child);
                            this.CalculateUnassociatedAssetsForLocation(child);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Parent/Child failed", ex);
            }
        }

        /// <summary>
        /// Makes asset the parent of exactly the given children. The asset's own parent link is
        /// cleared, listed children are linked, and previously linked children not in the list are
        /// detached.
        /// </summary>
        public void SetParentChildAssociation(Asset asset, List<Asset> children, int? locationId = null, int? userId = null)
        {
            try
            {
                Asset item = Get(asset.GuidID);
                if (item != null)
                {
                    item.MarkModification(AssetModificationType.UpdatedParentChild);
                    item.ParentAssetGuidID = null;
                    item.MarkOperationType(AssetOperationType.ParentChildAssociation);
                    // With both location and user given, the parent is also marked inventoried now
                    // (UTC) at that location and committed with the inventory columns. Otherwise
                    // only the modification columns are committed.
                    if (locationId.HasValue && userId.HasValue)
                    {
                        item.UserID = userId.Value;
                        item.LocationID = locationId.Value;
                        item.InventoryTime = DateTime.UtcNow;
                        item.MarkModification(AssetModificationType.Inventoried);
                        CommitChanges(item.GuidID, item.ModificationTime, item.ModificationType, item.InventoryTime, item.LocationID, item.UserID);
                    }
                    else
                    {
                        CommitChanges(item.GuidID, item.ModificationTime, item.ModificationType, null);
                    }
                    Update(item);
                    this.CalculateUnassociatedAssetsForLocation(item);

                    // Snapshot of the current children, taken after the parent was written.
                    // Whatever remains in it after the loop is detached.
                    List<Asset> existingChildren = GetChildren(item.GuidID).ToList();

                    // Matched by GUID. Children that are already linked are removed from the
                    // snapshot so they are not detached below. For example, existing {A, B} and
                    // children {B, C} leave A to be detached.
                    foreach (var child in children)
                    {
                        Asset existingChild =
                            existingChildren.FirstOrDefault(a => a.GuidID == child.GuidID);

                        if (existingChild != null)
                        {
                            existingChildren.Remove(existingChild);
                        }

                        // The passed child objects are written as given, not reloaded, so their
                        // other fields overwrite the stored row through Update.
                        child.ParentAssetGuidID = asset.GuidID;
                        child.MarkModification(AssetModificationType.UpdatedParentChild);
                        child.MarkOperationType(AssetOperationType.ParentChildAssociation);
                        CommitChanges(child.GuidID, child.ModificationTime, child.ModificationType, null);
                        Update(child);
                        CalculateUnassociatedAssetsForLocation(child);
                    }

                    // These children were linked before but are missing from the new list, so
                    // their parent link is cleared.
                    foreach (Asset child in existingChildren)
                    {
                        child.ParentAssetGuidID = null;
                        child.MarkModification(AssetModificationType.UpdatedParentChild);
                        child.MarkOperationType(AssetOperationType.ParentChildAssociation);
                        CommitChanges(child.GuidID, child.ModificationTime, child.ModificationType, null);
                        Update(child);
                        CalculateUnassociatedAssetsForLocation(child);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Parent/Child failed", ex);
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Shared by all instances. Methods that catch exceptions log through it instead of
        /// rethrowing.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(AssetsManager));

        /// <summary>
        /// Static lock used only by Add, so ID allocation is serialised across every AssetsManager
        /// instance, not just one.
        /// </summary>
        private static object locker = new object();
        #endregion

    }
}
