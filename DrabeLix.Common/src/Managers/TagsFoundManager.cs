/*
 * Keeps the Tags_Found table of scanned UPC, EPC and beacon tags, where each row carries user,
 * location, time, GPS data and a Sys_IsCommitted flag that separates the current scan from
 * committed inventory. AddTag, UpdateTag and GetItemsByTagValue run on a connection the caller
 * supplies and take no lock; the other methods take DbLocker and open their own connection for
 * each step. CommitInventory removes committed rows that the new scan repeats, stamps GPS onto the
 * new rows and then marks them committed, while Reset discards them. GetChangedItems pages rows by
 * ascending ID, and RemoveTags deletes rows up to a given ID.
 */
namespace DrabeLix.Common.Managers
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using Cirrious.MvvmCross.Plugins.Sqlite;
	using Configuration.DataAccess;
	using Entities;
	using Entities.Enums;
	using Log;

	/// <summary>
	/// Provides access to Tags_Found table.
	/// </summary>
	public class TagsFoundManager : ManagerBase
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(TagsFoundManager));
		/// <summary>
		/// There are two insert and two update statements. The WithBeaconDevices variants also
		/// write BeaconID, IsBeaconID, Sensor1 and Sensor2. The plain ones don't name those
		/// columns, so an update through them leaves those columns as they were.
		/// </summary>
		private const string InsertSql =
			"insert into Tags_Found(Upc, Epc, UserID, LocationID, ModificationTime, IsEPC, Sys_IsCommitted,VatGpsAccuracy,VatGpsLongitude,VatGpsLatitude) values(@Upc, @Epc, @UserID, @LocationID, @ModificationTime, @IsEPC, @SysIsCommitted,@VatGpsAccuracy,@VatGpsLongitude,@VatGpsLatitude)";

        private const string InsertSqlWithBeaconDevices = "insert into Tags_Found(Upc, Epc, BeaconID, UserID, LocationID, ModificationTime, IsEPC, IsBeaconID, Sys_IsCommitted,VatGpsAccuracy,VatGpsLongitude,VatGpsLatitude,Sensor1,Sensor2) values(@Upc, @Epc, @BeaconID, @UserID, @LocationID, @ModificationTime, @IsEPC, @IsBeaconID, @SysIsCommitted,@VatGpsAccuracy,@VatGpsLongitude,@VatGpsLatitude,@Sensor1,@Sensor2)";
        private const string UpdateSql = "update Tags_Found set Upc=@Upc, Epc=@Epc, UserID=@UserID, LocationID=@LocationID, ModificationTime=@ModificationTime, IsEPC=@IsEPC, Sys_IsCommitted=@SysIsCommitted,VatGpsAccuracy=@VatGpsAccuracy, VatGpsLongitude=@VatGpsLongitude, VatGpsLatitude=@VatGpsLatitude where ID = @ID";

        private const string UpdateSqlWithBeaconDevices = "update Tags_Found set Upc=@Upc, Epc=@Epc, BeaconID=@BeaconID, UserID=@UserID, LocationID=@LocationID, ModificationTime=@ModificationTime, IsEPC=@IsEPC, IsBeaconID=@IsBeaconID, Sys_IsCommitted=@SysIsCommitted,VatGpsAccuracy=@VatGpsAccuracy, VatGpsLongitude=@VatGpsLongitude, VatGpsLatitude=@VatGpsLatitude, Sensor1=@Sensor1, Sensor2=@Sensor2 where ID = @ID";

		/// <summary>
		/// Adds a tag to the table. Method does not perform any duplicity checks.
		/// </summary>
		/// <param name="connection">Database connection.</param>
		/// <param name="tagFound">Tag which should be added.</param>
		/// <param name="capabilities">List of asset capabilities.</param>
        public void AddTag(ISQLiteConnection connection, TagFound tagFound, IList<string> capabilities)
        {
            var deviceIdsEnabled = AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport;
            // Beacon columns are written only when capabilities is non-null, the asset
            // configuration enables beacon support and the list holds the capability string.
            // Otherwise the plain SQL is used and the beacon fields of tagFound are ignored.
            bool beaconDeviceEnabled = (capabilities != null) && deviceIdsEnabled && capabilities.Contains("DrabeLix.BLEDevicesSupport.v1.0");
            var command = connection.CreateCommand(beaconDeviceEnabled ? InsertSqlWithBeaconDevices : InsertSql);

            command.Bind("@Upc", StringToDBValue(tagFound.Upc));
			command.Bind("@Epc", StringToDBValue(tagFound.Epc));
            // These placeholders exist only in the beacon statements, so they are bound only in
            // that case.
            if (beaconDeviceEnabled)
            {
                command.Bind("@BeaconID", StringToDBValue(tagFound.BeaconID));
                command.Bind("@IsBeaconID", BoolToDBValue(tagFound.IsBeacon));
                command.Bind("@Sensor1", NullableIntToDBValue(tagFound.Sensor1));
                command.Bind("@Sensor2", NullableIntToDBValue(tagFound.Sensor2));
            }
			command.Bind("@UserID", IntToDBValue(tagFound.UserID));
			command.Bind("@LocationID", IntToDBValue(tagFound.LocationID));
			command.Bind("@ModificationTime", tagFound.ModificationTime);
			command.Bind("@IsEPC", tagFound.IsEpc);
			command.Bind("@SysIsCommitted", tagFound.SysIsCommitted);
			// A null GPS accuracy is stored as 0.
			command.Bind("@VatGpsAccuracy", IntToDBValue(tagFound.VatGpsAccuracy ?? 0));
			command.Bind("@VatGpsLatitude", Convert.ToDecimal(tagFound.VatGpsLatitude));
            command.Bind("@VatGpsLongitude", Convert.ToDecimal(tagFound.VatGpsLongitude));
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Updates tag in the table.
		/// </summary>
		/// <param name="connection">Database connection.</param>
		/// <param name="tagFound">Tag which should be updated.</param>
		/// <param name="capabilities">List of asset capabilities.</param>
        public void UpdateTag(ISQLiteConnection connection, TagFound tagFound, IList<string> capabilities)
        {
            SetupTriggersMode(connection);

            var deviceIdsEnabled = AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport;
            bool beaconDeviceEnabled = (capabilities != null) && deviceIdsEnabled && capabilities.Contains("DrabeLix.BLEDevicesSupport.v1.0");
            var command = connection.CreateCommand(beaconDeviceEnabled ? UpdateSqlWithBeaconDevices : UpdateSql);

            // The row is chosen by ID, and every column in the SET list is overwritten from
            // tagFound, so any field left unset on the object replaces the stored value.
            command.Bind("@ID", IntToDBValue(tagFound.ID));
            command.Bind("@Upc", StringToDBValue(tagFound.Upc));
			command.Bind("@Epc", StringToDBValue(tagFound.Epc));
            if (beaconDeviceEnabled)
            {
                command.Bind("@BeaconID", StringToDBValue(tagFound.BeaconID));
                command.Bind("@IsBeaconID", BoolToDBValue(tagFound.IsBeacon));
                command.Bind("@Sensor1", NullableIntToDBValue(tagFound.Sensor1));
                command.Bind("@Sensor2", NullableIntToDBValue(tagFound.Sensor2));
            }
			command.Bind("@UserID", IntToDBValue(tagFound.UserID));
			command.Bind("@LocationID", IntToDBValue(tagFound.LocationID));
			command.Bind("@ModificationTime", tagFound.ModificationTime);
			command.Bind("@IsEPC", tagFound.IsEpc);
			command.Bind("@SysIsCommitted", tagFound.SysIsCommitted);
			command.Bind("@VatGpsAccuracy", IntToDBValue(tagFound.VatGpsAccuracy ?? 0));
			command.Bind("@VatGpsLatitude", Convert.ToDecimal(tagFound.VatGpsLatitude));
            command.Bind("@VatGpsLongitude", Convert.ToDecimal(tagFound.VatGpsLongitude));
            command.ExecuteNonQuery();
		}

		/// <summary>
		/// Reset modification state. This method deletes all tags from the Tags_Found table.
		/// </summary>
		public void ResetModificationState()
		{
			// Unlike Reset, this removes committed and uncommitted rows alike.
			lock (DbLocker)
			{
				using (var connection = GetConnection())
				{
					SetupTriggersMode(connection);

					// just do it - no transaction needed as it is a single command
					var deleteQuery = connection.CreateCommand("delete from Tags_Found");
					deleteQuery.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Resets uncommitted tags in Tags_Found
		/// </summary>
		public void Reset()
		{
			lock (DbLocker)
			{
				using (var connection = GetConnection())
				{
					// Only the uncommitted scan is dropped; committed inventory stays.
					var deleteQuery = connection.CreateCommand("delete from Tags_Found where Sys_IsCommitted = 0");
					deleteQuery.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Gets changed items starting at the given identifier, ordered by ID.
		/// </summary>
		/// <param name="firstResultId">Identifier where to start extracting items.</param>
		/// <param name="maxResults">Maximum number of items to retrieve.</param>
		/// <returns>Enumeration of TagFound objects. Return an empty list
		/// if no items should be uploaded.</returns>
		public IEnumerable<TagFound> GetChangedItems(int firstResultId, int maxResults)
		{
			lock (DbLocker)
			{
				using (var connection = GetConnection())
				{
					// Rows come back in ascending ID order, starting at firstResultId, with at
					// most maxResults of them. For example, firstResultId 101 and maxResults 50
					// return up to 50 rows with IDs from 101 upward, and passing the last returned
					// ID plus one fetches the next page.
					var query =
						connection.CreateCommand(
							"select * from Tags_Found where ID>=@ID order by ID LIMIT " + maxResults);
					query.Bind("@ID", firstResultId);

					return query.ExecuteQuery<TagFound>();
				}
			}
		}

		/// <summary>
		/// Gets items by tag value (Upc, Epc or BeaconID)
		/// </summary>
		/// <param name="connection">Database connection.</param>
		/// <param name="tagValue">Tag value to search for.</param>
		/// <param name="tagType">Tag type to search for.</param>
		/// <returns>TagFound object, if such tag already exists in the table.</returns>
        public TagFound GetItemsByTagValue(ISQLiteConnection connection, string tagValue, TagType tagType)
        {
            // Sorting by Sys_IsCommitted puts uncommitted rows (0) first, so a match in the
            // current scan is preferred over a committed one. Matching here is exact, unlike the
            // case-insensitive matching in RemoveTag.
            var readUpcQuery = "select * from Tags_Found where Upc = @Tag order by Sys_IsCommitted LIMIT 1";
            var readEpcQuery = "select * from Tags_Found where Epc = @Tag order by Sys_IsCommitted LIMIT 1";
            var readBeaconIdQuery = "select * from Tags_Found where BeaconID = @Tag order by Sys_IsCommitted LIMIT 1";
            string query;
            // Any tag type other than Epc and BeaconID is looked up in the Upc column.
            switch (tagType)
            {
                case TagType.Epc:
                    query = readEpcQuery;
                    break;
                case TagType.BeaconID:
                    query = readBeaconIdQuery;
                    break;
                default:
                    query = readUpcQuery;
                    break;
            }
			var queryObject = connection.CreateCommand(query);
			queryObject.Bind("@Tag", StringToDBValue(tagValue));
			// Returns null when no row matches.
			return queryObject.ExecuteDeferredQuery<TagFound>().FirstOrDefault();
		}

		/// <summary>
		/// Gets items count for items where locationID column values
		/// are contained in input list of locationIDs.
		/// </summary>
		/// <param name="locationIDs">List of location identifiers.</param>
		/// <returns>Count of items with specified locationID column value.</returns>
		public int GetCountOfItemsByLocation(List<int> locationIDs)
		{
			// IDs are written into the SQL text as invariant-culture integers in chunks of 500,
			// not bound as parameters, and the count for each chunk is added to the result. The
			// Take of 1200 never shortens a chunk, because a chunk holds at most 500 IDs.
			const int SqliteMaximalPostfixValue = 500;
			const int SqliteMaximalBindCommandParamsLimit = 1200;

			var result = 0;
			var start = 0;
			int count;
			// The loop repeats while the last chunk was full. For example, 1200 IDs give chunks of
			// 500, 500 and 200 and then stop. Exactly 1000 IDs run a third query over an empty
			// list, and an empty input runs one such query.
			do
			{
				var ids = locationIDs.GetRange(start, Math.Min(SqliteMaximalPostfixValue, locationIDs.Count - start));
				count = ids.Count;
				var query =
					string.Format(
						"select count(*) from Tags_Found where LocationID in ({0})",
						string.Join(",", ids.Take(SqliteMaximalBindCommandParamsLimit).Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray()));

				// The lock is taken separately for each chunk, so rows may change between the
				// chunk queries.
				lock (DbLocker)
				{
					using (var connection = GetConnection())
					{
						var queryObject = connection.CreateCommand(query);
						result += DBValueToInt(queryObject.ExecuteScalar<int>());
					}
				}

				start += SqliteMaximalPostfixValue;
			} while (count == SqliteMaximalPostfixValue);

			return result;
		}

		/// <summary>
		/// Removes tags from the table which has IDs less or equal to maxId.
		/// </summary>
		/// <param name="maxId">The maximum possible ID to remove.</param>
		public void RemoveTags(int maxId)
		{
			// An ID of 0 deletes nothing. For example, maxId 250 removes every row with ID 250 or
			// below, whatever its commit state.
			if (maxId == 0)
			{
				// delete nothing
				return;
			}

			lock (DbLocker)
			{
				using (var connection = GetConnection())
				{
					SetupTriggersMode(connection);

					// delete all tags that have an ID lower or equal to the given one
					var deleteQuery = connection.CreateCommand("delete from Tags_Found where ID <= @ID");
					deleteQuery.Bind("@ID", maxId);
					deleteQuery.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Commits the inventory.
		/// </summary>
		/// <param name="geoLocation">The geo location.</param>
		public void CommitInventory(GeoLocationPoint geoLocation)
		{
            // With beacon support on, this filter makes the UPC and EPC steps skip rows flagged as
            // beacons; a null IsBeaconID counts as 0.
            var deviceIdsEnabled = AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport;
            var beaconTagIdSql = string.Empty;
            if (deviceIdsEnabled)
            {
                beaconTagIdSql = " AND ifnull(IsBeaconID,0)=0 ";
            }

            lock (DbLocker)
            {
				using (var connection = GetConnection())
				{
					SetupTriggersMode(connection);
					// A committed UPC row is deleted when the new uncommitted scan holds the same
					// upc. For example, a committed "X" plus a fresh "X" leaves only the fresh
					// row, which is committed below. These deletes must run before the final
					// update, because afterwards no uncommitted row is left to compare against.
					var deleteUpc =
						connection.CreateCommand(
							string.Format("delete from Tags_Found where Sys_IsCommitted=1 AND IsEpc=0 {0} AND upc IN (Select upc from Tags_Found where Sys_IsCommitted=0)", beaconTagIdSql));
					deleteUpc.ExecuteNonQuery();
				}
			}

			lock (DbLocker)
			{
                using (var connection = GetConnection())
				{
					SetupTriggersMode(connection);
					// The same rule applies to committed EPC rows whose epc appears in the new
					// scan.
					var deleteEpc =
						connection.CreateCommand(
							string.Format("delete from Tags_Found where Sys_IsCommitted=1 AND IsEpc=1 {0} AND epc IN (Select epc from Tags_Found where Sys_IsCommitted=0)", beaconTagIdSql));
					deleteEpc.ExecuteNonQuery();
				}
			}

            // Beacon rows are deduplicated by BeaconID only when beacon support is on.
            if (AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport)
            {
                lock (DbLocker)
                {
                    using (var connection = GetConnection())
                    {
                        SetupTriggersMode(connection);
                        var deleteBeaconIds =
                            connection.CreateCommand(
                                "delete from Tags_Found where Sys_IsCommitted=1 AND ifnull(IsBeaconID,0)=1 AND BeaconID IN (Select BeaconID from Tags_Found where Sys_IsCommitted=0)");
                        deleteBeaconIds.ExecuteNonQuery();
                    }
                }
            }

			// GPS is stamped while the new rows are still uncommitted, because UpdateGeoLocation
			// changes only rows with Sys_IsCommitted = 0.
			UpdateGeoLocation(geoLocation);

			// Each step takes its own lock and connection without a transaction, so the steps do
			// not form one atomic unit.
			lock (DbLocker)
			{
                using (var connection = GetConnection())
				{
					SetupTriggersMode(connection);
					var query = connection.CreateCommand("update Tags_Found set Sys_IsCommitted = 1 where Sys_IsCommitted = 0");
					query.ExecuteNonQuery();
				}
			}
		}

        /// <summary>
        /// A null location changes nothing. A failure is logged and not rethrown, so
        /// CommitInventory still goes on to mark the rows committed.
        /// </summary>
        public void UpdateGeoLocation(GeoLocationPoint geoLocation)
        {
            if (geoLocation != null)
            {
                try
                {
                    lock (DbLocker)
                    {
                        using (var connection = GetConnection())
                        {
                            var query = connection.CreateCommand("update Tags_Found set VatGpsAccuracy=@VatGpsAccuracy, VatGpsLongitude=@VatGpsLongitude, VatGpsLatitude=@VatGpsLatitude where Sys_IsCommitted = 0");
                            query.Bind("@VatGpsAccuracy", IntToDBValue(geoLocation.Accuracy));
                            query.Bind("@VatGpsLongitude", Convert.ToDecimal(geoLocation.Longitude));
                            query.Bind("@VatGpsLatitude", Convert.ToDecimal(geoLocation.Latitude));
                            query.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception exc)
                {
                    Log.Error("Cannot update geo location.", exc);
                }
            }
        }
		
		/// <summary>
		/// Gets the items by location.
		/// </summary>
		/// <param name="locationIDs">The location IDs.</param>
		/// <returns>Enumeration of tags found entities.</returns>
		public IEnumerable<TagFound> GetItemsByLocation(List<int> locationIDs)
		{
			// As an iterator, this runs only when enumerated, and DbLocker and the connection stay
			// held while the caller handles each yielded item of a batch. Location IDs are joined
			// with OR in batches of 400; for example, 950 IDs query indexes 0–399, 400–799 and
			// 800–949. An empty list yields nothing.
			var currentIdx = 0;
			while (currentIdx < locationIDs.Count)
			{
				var startIdx = currentIdx;

                string condition = string.Empty;
                if (locationIDs.Count > 0)
                {
                    condition = " LocationID=" + locationIDs[currentIdx];
                    currentIdx++;
                }

                while (currentIdx < locationIDs.Count && currentIdx < startIdx + 400)
                {
                    condition = condition + " OR LocationID=" + locationIDs[currentIdx];
                    currentIdx++;
                }

				lock (DbLocker)
				{
					using (var connection = GetConnection())
                    {
                        var query = connection.CreateCommand("select * from Tags_Found where" + condition);

                        foreach (TagFound item in query.ExecuteDeferredQuery<TagFound>())
						{
							yield return item;
						}
					}
				}

				// After a full batch, startIdx + 400 equals currentIdx. After the last, shorter
				// batch it passes Count and ends the loop.
				currentIdx = startIdx + 400;
			}
		}

		/// <summary>
		/// Removes the tag from the table.
		/// </summary>
		/// <param name="tag">The tag which should be removed.</param>
		public void RemoveTag(TagFound tag)
		{
            // && binds tighter than ||, so this returns early for a null tag or for a tag with all
            // three values empty.
            if (tag == null || 
                string.IsNullOrEmpty(tag.Upc) && 
                string.IsNullOrEmpty(tag.Epc) &&
                string.IsNullOrEmpty(tag.BeaconID))
            {
				return;
			}

			lock (DbLocker)
			{
				using (var connection = GetConnection())
				{
					SetupTriggersMode(connection);

					// Each non-empty value adds a case-insensitive AND filter, so a row is deleted
					// only if it matches every supplied value. For example, Upc "A" with Epc "B"
					// keeps a row whose Upc is "A" but whose Epc differs. Committed and
					// uncommitted rows are both removed.
					var sql = "delete from Tags_Found where 1=1 ";
                    if (!string.IsNullOrEmpty(tag.Upc))
                    {
						sql += " and Upc=@Upc COLLATE NOCASE ";
					}

					if (!string.IsNullOrEmpty(tag.Epc))
					{
						sql += " and Epc=@Epc COLLATE NOCASE ";
					}

                    if (!string.IsNullOrEmpty(tag.BeaconID))
                    {
                        sql += " and BeaconID=@BeaconID COLLATE NOCASE ";
                    }

					var query = connection.CreateCommand(sql);
					// Only the placeholders added to the SQL above are bound, under the same
					// conditions.
					if (!string.IsNullOrEmpty(tag.Upc))
					{
						query.Bind("@Upc", tag.Upc);
					}

					if (!string.IsNullOrEmpty(tag.Epc))
					{
						query.Bind("@Epc", tag.Epc);
					}

                    if (!string.IsNullOrEmpty(tag.BeaconID))
                    {
                        query.Bind("@BeaconID", tag.BeaconID);
                    }

					query.ExecuteNonQuery();
				}
			}
		}
	}
}
