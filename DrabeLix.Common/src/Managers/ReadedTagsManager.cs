/*
 * Keeps one row per tag text in the SQLite ReadedTags table, matched case-insensitively, and turns
 * stored rows into TagFound objects through ReadedTag.TagFound. Every public method first asks
 * TableExists, which looks the table up in sqlite_master, and does nothing, or returns an empty
 * list, until CreateTable has built the table. Each database step takes the shared DbLocker from
 * ManagerBase and opens its own connection from GetConnection. It disposes that connection before
 * the lock is released.
 */
namespace DrabeLix.Common.Managers
{
    using System;
    using System.Collections.Generic;
    using Cirrious.MvvmCross.Plugins.Sqlite;
    using Entities;
    using Entities.Enums;

    /// <summary>
    /// Provides access to the ReadedTags table.
    /// </summary>
    public class ReadedTagsManager : ManagerBase
	{
        /// <summary>
        /// Adds or updates a tag to the ReadedTags table.
        /// </summary>
        public void AddOrUpdate(string tag, TagType tagType, DateTime readDate, int? sensor1, int? sensor2,
            int? locationId)
        {
            // Without the table the reading is dropped silently and no error is raised, so
            // CreateTable has to run before any reading can be stored.
            if (!TableExists())
            {
                return;
            }

            // Null or empty tag text is ignored, so no row is ever stored without a tag.
            if (string.IsNullOrEmpty(tag))
            {
                return;
            }

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    // The existence count and the following insert or update share one
                    // transaction, which is committed only after the write has run.
                    using (var t = new SqlTransaction(connection))
                    {
                        // COLLATE NOCASE makes "abc" and "ABC" the same tag, so reading a tag
                        // again in different case updates the existing row and does not add a
                        // second one.
                        var selectQuery =
                            connection.CreateCommand(
                                "select count(*) from ReadedTags where Tag=@tag COLLATE NOCASE");
                        selectQuery.Bind("@tag", tag);

                        ISQLiteCommand command;

                        // A count of zero means the tag is new and is inserted with its type. Any
                        // positive count goes to the update branch, including a count of several
                        // matching rows.
                        if (selectQuery.ExecuteScalar<int>() <= 0)
                        {
                            command =
                                connection.CreateCommand(
                                    "insert into ReadedTags(Tag, TagType, ReadDateTime, Sensor1, Sensor2, LocationID) values(@tag, @tagType, @readDateTime, @sensor1, @sensor2, @locationId)");

                            command.Bind("@tag", tag);
                            command.Bind("@tagType", (int)tagType);
                            command.Bind("@readDateTime", readDate);
                            command.Bind("@sensor1", sensor1);
                            command.Bind("@sensor2", sensor2);
                            command.Bind("@locationId", NullableIntToDBValue(locationId));
                        }
                        else
                        {
                            // The update rewrites only the read time, sensors and location of
                            // every case-insensitive match. TagType and the stored Tag text keep
                            // their first values; for example, a row stored as "abc" still reads
                            // "abc" after "ABC" is read.
                            command =
                                connection.CreateCommand(
                                    "Update ReadedTags set ReadDateTime = @readDateTime, Sensor1=@sensor1, Sensor2=@sensor2, LocationID=@locationId where Tag=@tag COLLATE NOCASE");

                            command.Bind("@tag", tag);
                            command.Bind("@readDateTime", readDate);
                            command.Bind("@sensor1", sensor1);
                            command.Bind("@sensor2", sensor2);
                            command.Bind("@locationId", NullableIntToDBValue(locationId));
                        }

                        command.ExecuteNonQuery();
                        t.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Removes all tags from the ReadedTags table.
        /// </summary>
        public void ClearAllTags()
        {
            // Clearing is skipped when the table doesn't exist; otherwise every row is deleted in
            // one statement, without a transaction.
            if (!TableExists())
            {
                return;
            }

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var command = connection.CreateCommand("delete from ReadedTags");
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Creates the ReadedTags table structure.
        /// </summary>
        public void CreateTable()
        {
            // Returning early when the table already exists makes repeated calls harmless.
            if (TableExists())
            {
                return;
            }

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var command =
                        connection.CreateCommand(
                            "create table ReadedTags (ID int PRIMARY KEY ASC, Tag nvarchar(256) not null, TagType int not null, ReadDateTime datetime not null, Sensor1 int null, Sensor2 int null, LocationID int null)");
                    // Any failure from the create statement reaches the caller unchanged.
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Returns an enumerable sequence of readed tags.
        /// </summary>
        public IEnumerable<ReadedTag> GetAllTags()
        {
            // A missing table gives an empty list rather than null, so callers can enumerate the
            // result directly.
            if (!TableExists())
            {
                return new List<ReadedTag>();
            }

            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var command =
                        connection.CreateCommand("select * FROM ReadedTags");

                    // Columns of each row are mapped onto the ReadedTag properties of the same
                    // names.
                    return command.ExecuteQuery<ReadedTag>();
                }
            }
        }

        /// <summary>
        /// Counts sqlite_master entries of type table named ReadedTags, in any letter case; any
        /// count above zero means the table exists. It takes DbLocker itself, which a C# lock
        /// allows even when the calling thread already holds it.
        /// </summary>
        private bool TableExists()
        {
            lock (DbLocker)
            {
                using (var connection = GetConnection())
                {
                    var command =
                        connection.CreateCommand(
                            "select count(*) FROM sqlite_master WHERE type='table' AND name='ReadedTags' COLLATE NOCASE");

                    return DBValueToInt(command.ExecuteScalar<int>()) > 0;
                }
            }
        }

        /// <summary>
        /// This class represents a readed tag entity.
        /// </summary>
        public class ReadedTag
        {
            /// <summary>
            /// Gets or sets a unique identifier of the entity.
            /// </summary>
            public int ID { get; set; }

            /// <summary>
            /// Gets or sets string value of the tag.
            /// </summary>
            public string Tag { get; set; }

            /// <summary>
            /// Gets or sets the type of the tag.
            /// </summary>
            public TagType TagType { get; set; }

            /// <summary>
            /// Gets or sets the date when the tag was readed.
            /// </summary>
            public DateTime ReadDateTime { get; set; }

            /// <summary>
            /// Gets or sets the calibrated first sensor value.
            /// </summary>
            public int? Sensor1 { get; set; }

            /// <summary>
            /// Gets or sets the calibrated second sensor value.
            /// </summary>
            public int? Sensor2 { get; set; }

            /// <summary>
            /// Gets or sets the LocationID.
            /// </summary>
            public int? LocationID { get; set; }

            /// <summary>
            /// Gets the tagFound object created from the readed tag.
            /// </summary>
            public TagFound TagFound
            {
                // Builds a new TagFound on every access. Only BeaconID rows copy Sensor1 and
                // Sensor2 and set IsBeaconID. Epc rows set Epc and IsEpc, and Upc rows set only
                // Upc. Any other tag type leaves all tag fields empty but still gets location and
                // time.
                get
                {
                    var tagFound = new TagFound();
                    if (TagType == TagType.BeaconID)
                    {
                        tagFound.BeaconID = Tag;
                        tagFound.Sensor1 = Sensor1;
                        tagFound.Sensor2 = Sensor2;
                        tagFound.IsBeaconID = true;
                    }
                    else if (TagType == TagType.Epc)
                    {
                        tagFound.Epc = Tag;
                        tagFound.IsEpc = true;
                    }
                    else if (TagType == TagType.Upc)
                    {
                        tagFound.Upc = Tag;
                    }

                    // A null LocationID becomes 0; for example, a reading stored with no location
                    // yields TagFound.LocationID 0.
                    tagFound.LocationID = LocationID ?? 0;
                    tagFound.ModificationTime = ReadDateTime;
                    return tagFound;
                }
            }
        }
	}
}
