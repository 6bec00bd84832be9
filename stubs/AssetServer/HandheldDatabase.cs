// Stands in for the asset server's replication: builds the handheld database (vat.sdf, SQLite,
// zipped with the single entry "vat.sdf") from the app's schema file and the customer's data, and
// takes a device's uploaded database back, applying its inventories, moved and edited assets, tags
// and location changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using SQLite;

namespace AssetServer
{
    public class HandheldDatabase
    {
        private const string DatabaseName = "vat.sdf";
        // AssetModificationType flags of the app.
        private const int Inventoried = 1, UpdatedEpc = 2, UpdatedUpc = 4, UpdatedFields = 8, New = 16, UpdatedBeaconID = 32, UpdatedParentChild = 64;
        private readonly Store store;
        private readonly Customer customer;

        public HandheldDatabase(Store store, Customer customer)
        {
            this.store = store;
            this.customer = customer;
        }

        #region Selection
        /// <summary>
        /// The locations a device synchronises: the ones it chose, else those of its sync profile,
        /// else all.
        /// </summary>
        public HashSet<int> LocationsFor(string deviceId)
        {
            if (!string.IsNullOrEmpty(deviceId))
            {
                if (customer.SelectedLocations.TryGetValue(deviceId, out var chosen))
                {
                    return chosen;
                }
                if (customer.HandheldSettings.TryGetValue(deviceId, out var settings))
                {
                    var profile = customer.SyncProfiles.FirstOrDefault(p => p.ID == (int?)settings.GetValue("SyncProfile", StringComparison.OrdinalIgnoreCase));
                    if (profile != null)
                    {
                        return customer.Subtree(profile.LocationIDs);
                    }
                }
            }
            return new HashSet<int>(customer.Locations.Select(l => (int)l["ID"]));
        }

        /// <summary>Assets of the chosen asset lists, else the assets placed in the device's locations.</summary>
        public List<JObject> AssetsFor(Session session)
        {
            if (session.AssetListIds.Count > 0)
            {
                var ids = new HashSet<int>(customer.AssetLists.Where(l => session.AssetListIds.Contains(l.ID)).SelectMany(l => l.AssetIDs));
                return customer.Assets.Where(a => ids.Contains((int)a["ID"])).ToList();
            }
            var locations = LocationsFor(session.DeviceId);
            return customer.Assets.Where(a => locations.Contains((int?)a["LocationID"] ?? -1)).ToList();
        }
        #endregion

        #region Build
        public byte[] Build(Session session, List<JObject> assets)
        {
            var folder = Path.Combine(Path.GetTempPath(), "AssetServer", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, DatabaseName);
            try
            {
                using (var db = new SQLiteConnection(path))
                {
                    CreateSchema(db);
                    db.RunInTransaction(() => Fill(db, session, assets));
                }
                using (var zip = new MemoryStream())
                {
                    using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                    {
                        archive.CreateEntryFromFile(path, DatabaseName);
                    }
                    return zip.ToArray();
                }
            }
            finally
            {
                SQLiteAsyncConnection.ResetPool();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The app's schema (statements end with a line holding only ";"), then the dynamic fields.</summary>
        private void CreateSchema(SQLiteConnection db)
        {
            var statement = new List<string>();
            foreach (var line in File.ReadAllLines(store.SchemaPath))
            {
                if (line.Trim() == ";")
                {
                    db.Execute(string.Join("\n", statement));
                    statement.Clear();
                }
                else if (line.Length > 0)
                {
                    statement.Add(line);
                }
            }
            foreach (var table in new[] { "Assets", "AssociatedAssets" })
            {
                AddColumns(db, table, customer.AssetProperties);
            }
            AddColumns(db, "Locations", customer.LocationProperties);
        }

        private static void AddColumns(SQLiteConnection db, string table, IEnumerable<JObject> properties)
        {
            var existing = new HashSet<string>(Columns(db, table), StringComparer.OrdinalIgnoreCase);
            foreach (var property in properties)
            {
                var name = (string)property["Name"];
                if (existing.Add(name))
                {
                    db.Execute($"ALTER TABLE {table} ADD [{name.Replace("]", "")}] {ColumnType((string)property["Type"], (int?)property["Length"] ?? 0)}");
                }
            }
        }

        private static string ColumnType(string type, int length)
        {
            switch (type)
            {
                case "Integer": case "List": return "int";
                case "Boolean": return "bit";
                case "Decimal": return "money";
                case "DateTime": case "Date": case "Time": return "datetime";
                default: return $"nvarchar({(length > 0 ? length : 4000)})";
            }
        }

        private void Fill(SQLiteConnection db, Session session, List<JObject> assets)
        {
            var syncedLocations = session.AssetListIds.Count > 0
                ? new HashSet<int>(customer.Locations.Select(l => (int)l["ID"]))
                : LocationsFor(session.DeviceId);
            foreach (var location in customer.Locations)
            {
                var id = (int)location["ID"];
                var below = customer.Subtree(new[] { id });
                var selected = below.All(syncedLocations.Contains) ? 2 : below.Any(syncedLocations.Contains) ? 1 : 0;
                var row = (JObject)location.DeepClone();
                // The location's own title: the app composes the path from the titles itself.
                row["CompactTitle"] = location["Name"];
                row["Level"] = customer.Level(location);
                row["IsLeaf"] = customer.IsLeaf(id);
                row["Visible"] = selected;
                row["Sys_IsSelected"] = selected;
                row["SyncState"] = 0;
                row["TotalAssetsCount"] = customer.Assets.Count(a => (int?)a["LocationID"] == id);
                Insert(db, "Locations", row);
            }
            foreach (var asset in assets)
            {
                var row = (JObject)asset.DeepClone();
                row["LocationFullName"] = customer.FullName((int?)asset["LocationID"]);
                row["PrevLocationFullName"] = customer.FullName((int?)asset["PrevLocationID"]);
                // The app counts an asset as at home where its previous location is its location: one never moved is at home.
                row["PrevLocationID"] = asset["PrevLocationID"] ?? asset["LocationID"];
                // The map's location positions: those of the asset's location.
                var place = customer.Location((int?)asset["LocationID"] ?? -1);
                row["VatLocationGpsLatitude"] = place?["VatLatitude"];
                row["VatLocationGpsLongitude"] = place?["VatLongitude"];
                // The app reads every asset row's modification time; a seed asset never changed has none.
                row["ModificationTime"] = asset["ModificationTime"] ?? DateTime.UtcNow;
                row["ModificationType"] = 0;
                row["Sys_ModificationType"] = 0;
                row["Sys_SelectionStatus"] = 0;
                Insert(db, "Assets", row);
            }
            var assetIds = new HashSet<int>(assets.Select(a => (int)a["ID"]));
            foreach (var tag in customer.AssetTags.Where(t => assetIds.Contains((int)t["AssetID"])))
            {
                var row = (JObject)tag.DeepClone();
                row["AssetGuid"] = (string)customer.Asset((int)tag["AssetID"])?["GuidID"];
                Insert(db, "AssetTags", row);
            }
            // Tags known to the server, so a device can tell a tag in use from a free one.
            foreach (var asset in customer.Assets)
            {
                if (!string.IsNullOrEmpty((string)asset["Upc"]) || !string.IsNullOrEmpty((string)asset["Epc"]) || !string.IsNullOrEmpty((string)asset["BeaconID"]))
                {
                    Insert(db, "UPC_EPC", new JObject { ["Upc"] = asset["Upc"], ["Epc"] = asset["Epc"], ["BeaconID"] = asset["BeaconID"] });
                }
            }
            foreach (var location in customer.Locations.Where(l => !string.IsNullOrEmpty((string)l["Upc"]) || !string.IsNullOrEmpty((string)l["Epc"]) || !string.IsNullOrEmpty((string)l["VatBeaconID"])))
            {
                Insert(db, "LocationTags", new JObject { ["Upc"] = location["Upc"], ["Epc"] = location["Epc"], ["BeaconID"] = location["VatBeaconID"] });
            }
            foreach (var user in customer.Users)
            {
                // The hash and salt as the app's PasswordEncryptor checks them offline: PBKDF2
                // (SHA-256, 10000 iterations, 32 bytes) over a random 16-byte salt, both Base64.
                var row = JObject.FromObject(user);
                var salt = RandomNumberGenerator.GetBytes(16);
                row["Password"] = Convert.ToBase64String(Rfc2898DeriveBytes.Pbkdf2(user.Password ?? string.Empty, salt, 10000, HashAlgorithmName.SHA256, 32));
                row["PasswordSalt"] = Convert.ToBase64String(salt);
                Insert(db, "Users", row);
            }
            customer.Employees.ForEach(e => Insert(db, "Employees", e));
            customer.AssetListFields.ForEach(f => Insert(db, "AssetListFields", JObject.FromObject(f)));
            customer.LocationListFields.ForEach(f => Insert(db, "LocationListFields", JObject.FromObject(f)));
            customer.AssetClasses.ForEach(c => Insert(db, "AssetClass", c));
            customer.BeaconDevices.ForEach(b => Insert(db, "BeaconDevices", b));
            // The data's version, so later incremental changes start from it: the app keeps it
            // base64-encoded under the ids of SettingType.SyncVersionStep1DID and SyncVersionStep2DID.
            var version = BitConverter.GetBytes(customer.Version);
            Array.Reverse(version);
            foreach (var id in new[] { 3, 4 })
            {
                Insert(db, "Dictionary", new JObject { ["ID"] = id, ["EntryValue"] = Convert.ToBase64String(version) });
            }
            // The inventory cycle's start (SettingType.InventoryStartDateDID), in the "u" format the app reads.
            Insert(db, "Dictionary", new JObject { ["ID"] = 1, ["EntryValue"] = customer.InventoryStartDate.ToUniversalTime().ToString("u", CultureInfo.InvariantCulture) });
        }

        /// <summary>Inserts the values of row whose names are columns of the table.</summary>
        private static void Insert(SQLiteConnection db, string table, JObject row)
        {
            var columns = new HashSet<string>(Columns(db, table), StringComparer.OrdinalIgnoreCase);
            var values = row.Properties().Where(p => columns.Contains(p.Name)).ToList();
            var sql = $"INSERT OR REPLACE INTO {table} ({string.Join(",", values.Select(p => "[" + p.Name + "]"))}) VALUES ({string.Join(",", values.Select(p => "?"))})";
            db.Execute(sql, values.Select(p => Value(p.Value)).ToArray());
        }

        private static object Value(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Null: case JTokenType.Undefined: return null;
                case JTokenType.Integer: return (long)token;
                case JTokenType.Float: return (double)token;
                case JTokenType.Boolean: return (bool)token ? 1 : 0;
                case JTokenType.Date: return ((DateTime)token).ToString("yyyy-MM-ddTHH:mm:ss.fff");
                default: return token.ToString();
            }
        }

        private static List<string> Columns(SQLiteConnection db, string table)
        {
            return Rows(db, $"pragma table_info({table})").Select(r => (string)r["name"]).ToList();
        }

        /// <summary>Rows of a query as name/value pairs.</summary>
        private static List<JObject> Rows(SQLiteConnection db, string sql)
        {
            var rows = new List<JObject>();
            var statement = SQLite3.Prepare2(db.Handle, sql);
            try
            {
                while (SQLite3.Step(statement) == SQLite3.Result.Row)
                {
                    var row = new JObject();
                    for (var i = 0; i < SQLite3.ColumnCount(statement); i++)
                    {
                        var name = SQLite3.ColumnName16(statement, i);
                        switch (SQLite3.ColumnType(statement, i))
                        {
                            case SQLite3.ColType.Integer: row[name] = SQLite3.ColumnInt64(statement, i); break;
                            case SQLite3.ColType.Float: row[name] = SQLite3.ColumnDouble(statement, i); break;
                            case SQLite3.ColType.Text: row[name] = SQLite3.ColumnString(statement, i); break;
                            case SQLite3.ColType.Blob: row[name] = Convert.ToBase64String(SQLite3.ColumnByteArray(statement, i)); break;
                            default: row[name] = JValue.CreateNull(); break;
                        }
                    }
                    rows.Add(row);
                }
            }
            finally
            {
                SQLite3.Finalize(statement);
            }
            return rows;
        }
        #endregion

        #region Apply
        /// <summary>
        /// Applies the changes in an uploaded (zipped) handheld database: edited, new and inventoried
        /// assets, found tags, added and removed extra tags, and changed location tags.
        /// </summary>
        public void Apply(byte[] zipped, SeedUser user)
        {
            var folder = Path.Combine(Path.GetTempPath(), "AssetServer", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, DatabaseName);
            var images = new List<(string Name, byte[] Content)>();
            try
            {
                using (var archive = new ZipArchive(new MemoryStream(zipped), ZipArchiveMode.Read))
                {
                    var entry = archive.Entries.FirstOrDefault(e => e.Name.Equals(DatabaseName, StringComparison.OrdinalIgnoreCase))
                                ?? throw new InvalidDataException("The uploaded archive holds no " + DatabaseName + ".");
                    entry.ExtractToFile(path);
                    images = archive.Entries.Where(e => e != entry).Select(e =>
                    {
                        var content = new MemoryStream();
                        e.Open().CopyTo(content);
                        return (e.Name, content.ToArray());
                    }).ToList();
                }
                using (var db = new SQLiteConnection(path, SQLiteOpenFlags.ReadOnly))
                {
                    var tables = new HashSet<string>(Rows(db, "select name from sqlite_master where type='table'").Select(r => (string)r["name"]), StringComparer.OrdinalIgnoreCase);
                    if (tables.Contains("Assets"))
                    {
                        ApplyAssets(Rows(db, "select * from Assets where ifnull(ModificationType,0) <> 0 or ifnull(Sys_ModificationType,0) <> 0"), user);
                    }
                    if (tables.Contains("Tags_Found"))
                    {
                        ApplyTagsFound(Rows(db, "select * from Tags_Found"), user);
                    }
                    if (tables.Contains("UpdatedAssetTags"))
                    {
                        ApplyAssetTags(Rows(db, "select * from UpdatedAssetTags"));
                    }
                    if (tables.Contains("Locations"))
                    {
                        ApplyLocations(Rows(db, "select * from Locations where SyncState = 1"));
                    }
                }
                ApplyImages(images);
            }
            finally
            {
                SQLiteAsyncConnection.ResetPool();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Photos taken offline travel beside the database, named
        /// "attch____{customer}___{user}___{asset guid}___{asset id}___{n}"; each becomes an attachment of its asset.
        /// </summary>
        private void ApplyImages(IEnumerable<(string Name, byte[] Content)> entries)
        {
            foreach (var entry in entries)
            {
                var parts = entry.Name.Split(new[] { "___" }, StringSplitOptions.None);
                if (parts.Length < 6 || parts[0] != "attch_")
                {
                    continue;
                }
                var asset = customer.Assets.FirstOrDefault(a => string.Equals((string)a["GuidID"], parts[3], StringComparison.OrdinalIgnoreCase))
                            ?? (int.TryParse(parts[4], out var id) ? customer.Asset(id) : null);
                if (asset == null)
                {
                    continue;
                }
                customer.Attachments.Add(new Attachment
                {
                    ID = customer.Attachments.Select(a => a.ID).DefaultIfEmpty(0).Max() + 1,
                    AssetID = (int)asset["ID"],
                    Name = "Photo " + parts[5],
                    ContentBase64 = Convert.ToBase64String(entry.Content)
                });
            }
        }

        private static readonly HashSet<string> LocalColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ID", "ModificationType", "Sys_LocationID", "Sys_InventoryTime", "Sys_ModificationType", "Sys_SelectionStatus",
            "LocationFullName", "PrevLocationFullName", "Version", "ModificationTime", "VatLocationGpsLatitude", "VatLocationGpsLongitude",
            // Where and when an asset was last seen changes through inventories only.
            "LocationID", "InventoryTime", "UserID", "PrevLocationID", "PrevUserID", "PrevInventoryTime"
        };

        public void ApplyAssets(List<JObject> rows, SeedUser user)
        {
            foreach (var row in rows)
            {
                var flags = (int?)row["ModificationType"] ?? 0;
                var inventory = (int?)row["Sys_ModificationType"] ?? 0;
                var guid = (string)row["GuidID"];
                var asset = customer.Assets.FirstOrDefault(a => string.Equals((string)a["GuidID"], guid, StringComparison.OrdinalIgnoreCase) && guid != null)
                            ?? customer.Asset((int?)row["ID"] ?? 0);
                if (asset == null)
                {
                    if (((flags | inventory) & New) == 0)
                    {
                        continue;
                    }
                    asset = new JObject { ["ID"] = customer.Assets.Select(a => (int)a["ID"]).DefaultIfEmpty(0).Max() + 1, ["GuidID"] = guid ?? Guid.NewGuid().ToString() };
                    customer.Assets.Add(asset);
                    flags |= UpdatedFields | UpdatedUpc | UpdatedEpc | UpdatedBeaconID | UpdatedParentChild;
                }
                if ((flags & UpdatedFields) != 0)
                {
                    foreach (var property in row.Properties().Where(p => !LocalColumns.Contains(p.Name) && !new[] { "Upc", "Epc", "BeaconID", "ParentAssetGuidID", "GuidID" }.Contains(p.Name)))
                    {
                        asset[property.Name] = property.Value;
                    }
                }
                if ((flags & UpdatedUpc) != 0) asset["Upc"] = row["Upc"];
                if ((flags & UpdatedEpc) != 0) asset["Epc"] = row["Epc"];
                if ((flags & UpdatedBeaconID) != 0) asset["BeaconID"] = row["BeaconID"];
                if ((flags & UpdatedParentChild) != 0) asset["ParentAssetGuidID"] = row["ParentAssetGuidID"];
                // An inventory on the device moves the asset to where it was found.
                var found = (inventory & Inventoried) != 0 ? (int?)row["Sys_LocationID"] : (flags & Inventoried) != 0 ? (int?)row["LocationID"] : null;
                if (found.HasValue && customer.Location(found.Value) != null)
                {
                    var time = (inventory & Inventoried) != 0 ? row["Sys_InventoryTime"] : row["InventoryTime"];
                    Inventory(asset, found.Value, Services.Date((string)time) ?? DateTime.UtcNow, user);
                }
                customer.Touch(asset);
            }
        }

        /// <summary>
        /// Assets sent one by one (IncomingCompactAsset): made into rows like those of an uploaded
        /// database, the dynamic field values taken in the order of the asset properties.
        /// </summary>
        public void ApplyIncomingAssets(IEnumerable<JObject> items, SeedUser user)
        {
            var rows = new List<JObject>();
            foreach (var item in items)
            {
                var row = new JObject();
                foreach (var name in new[] { "ID", "GuidID", "ParentAssetGuidID", "LocationID", "Upc", "Epc", "BeaconID", "ModificationType", "VatGpsLatitude", "VatGpsLongitude", "VatGpsAccuracy", "AssigneeID" })
                {
                    row[name] = item.GetValue(name, StringComparison.OrdinalIgnoreCase);
                }
                row["InventoryTime"] = item.GetValue("InspectionDate", StringComparison.OrdinalIgnoreCase);
                var fields = item.GetValue("Fields", StringComparison.OrdinalIgnoreCase) as JArray ?? new JArray();
                for (var i = 0; i < fields.Count && i < customer.AssetProperties.Count; i++)
                {
                    row[(string)customer.AssetProperties[i]["Name"]] = fields[i];
                }
                rows.Add(row);
            }
            ApplyAssets(rows, user);
        }

        public static void Inventory(JObject asset, int locationId, DateTime time, SeedUser user)
        {
            if ((int?)asset["LocationID"] != locationId)
            {
                asset["PrevLocationID"] = asset["LocationID"];
            }
            asset["PrevUserID"] = asset["UserID"];
            asset["PrevInventoryTime"] = asset["InventoryTime"];
            asset["LocationID"] = locationId;
            asset["UserID"] = user.ID;
            asset["InventoryTime"] = time;
        }

        public void ApplyTagsFound(List<JObject> rows, SeedUser user)
        {
            foreach (var row in rows)
            {
                customer.TagsFound.Add(row);
                var asset = customer.AssetByTag((string)row["Epc"]) ?? customer.AssetByTag((string)row["Upc"]) ?? customer.AssetByTag((string)row["BeaconID"]);
                var locationId = (int?)row["LocationID"];
                if (asset != null && locationId.HasValue && customer.Location(locationId.Value) != null)
                {
                    Inventory(asset, locationId.Value, Services.Date((string)row["ModificationTime"]) ?? DateTime.UtcNow, user);
                    customer.Touch(asset);
                }
            }
        }

        private void ApplyAssetTags(List<JObject> rows)
        {
            foreach (var row in rows)
            {
                var state = (int?)row["State"] ?? 0;
                var guid = (string)row["AssetGuid"];
                var asset = customer.Assets.FirstOrDefault(a => guid != null && string.Equals((string)a["GuidID"], guid, StringComparison.OrdinalIgnoreCase))
                            ?? customer.Asset((int?)row["AssetID"] ?? 0);
                if (state == 2)
                {
                    customer.AssetTags.RemoveAll(t => (int)t["ID"] == ((int?)row["ID"] ?? 0));
                }
                else if (state == 1 && asset != null)
                {
                    var tag = new JObject
                    {
                        ["ID"] = customer.AssetTags.Select(t => (int)t["ID"]).DefaultIfEmpty(0).Max() + 1,
                        ["AssetID"] = asset["ID"],
                        ["Upc"] = row["Upc"],
                        ["Epc"] = row["Epc"],
                        ["BeaconID"] = row["BeaconID"]
                    };
                    customer.AssetTags.Add(tag);
                }
                if (asset != null)
                {
                    customer.Touch(asset);
                }
            }
        }

        public void ApplyLocations(List<JObject> rows)
        {
            foreach (var row in rows)
            {
                var location = customer.Location((int?)row["ID"] ?? 0);
                if (location == null)
                {
                    continue;
                }
                foreach (var name in new[] { "Upc", "Epc", "VatBeaconID", "IsFavorite", "VatLatitude", "VatLongitude" })
                {
                    if (row[name] != null)
                    {
                        location[name] = row[name];
                    }
                }
                customer.Touch(location);
            }
        }
        #endregion
    }
}
