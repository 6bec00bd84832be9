// Stand-in for the asset server's and activation hub's data (customers, users, devices, locations,
// assets, tags, lists, sync profiles, attachments), kept in memory from the seed data file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AssetServer
{
    public class Seed
    {
        public Terms Terms { get; set; }
        public List<Customer> Customers { get; set; } = new List<Customer>();
    }

    public class Terms
    {
        public string Text { get; set; }
        public DateTime ModificationTime { get; set; }
        public List<string> AppCodes { get; set; } = new List<string>();
        public List<string> DeviceTypes { get; set; } = new List<string>();
    }

    public class SeedUser
    {
        public int ID { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string FullName { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public bool CanSync { get; set; }
        public bool CanInventory { get; set; }
        public bool CanAssociate { get; set; }
        public bool CanInventoryExternalPlacements { get; set; }
        public bool CanEditOperationalStatus { get; set; }
        public bool CanCheckInCheckOut { get; set; }
        public bool? CanInventoryAllAssets { get; set; }
        public bool? CanInventoryUnreadAssets { get; set; }
        public bool? CanInventoryExpectedAssetsOnly { get; set; }
        public List<string> UserGroups { get; set; } = new List<string>();
        public JObject Settings { get; set; }
    }

    public class SyncProfile
    {
        public int ID { get; set; }
        public string ProfileName { get; set; }
        public int InventoryMode { get; set; }
        public List<int> LocationIDs { get; set; } = new List<int>();
    }

    public class AssetList
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public List<int> AssetIDs { get; set; } = new List<int>();
    }

    public class ListField
    {
        public string ListName { get; set; }
        public int ID { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int? LinkedListID { get; set; }
    }

    public class Attachment
    {
        public int ID { get; set; }
        public int AssetID { get; set; }
        public string Name { get; set; }
        public string ContentBase64 { get; set; }
    }

    public class Customer
    {
        public string Name { get; set; }
        public List<string> Capabilities { get; set; } = new List<string>();
        public bool SamlLoginAllowed { get; set; }
        /// <summary>Single sign-on options: ID, Description, UrlId, UserNoPermissionsMessage, and the Login its sign-in page signs in.</summary>
        public List<JObject> SamlOptions { get; set; } = new List<JObject>();
        public List<SeedUser> Users { get; set; } = new List<SeedUser>();
        public List<JObject> Employees { get; set; } = new List<JObject>();
        public JObject AssetInfo { get; set; } = new JObject();
        public List<JObject> AssetProperties { get; set; } = new List<JObject>();
        public JObject LocationInfo { get; set; } = new JObject();
        public List<JObject> LocationProperties { get; set; } = new List<JObject>();
        public List<ListField> AssetListFields { get; set; } = new List<ListField>();
        public List<ListField> LocationListFields { get; set; } = new List<ListField>();
        public List<JObject> AssetClasses { get; set; } = new List<JObject>();
        public List<JObject> BeaconDevices { get; set; } = new List<JObject>();
        public List<JObject> Locations { get; set; } = new List<JObject>();
        public List<JObject> Assets { get; set; } = new List<JObject>();
        public List<JObject> AssetTags { get; set; } = new List<JObject>();
        public List<SyncProfile> SyncProfiles { get; set; } = new List<SyncProfile>();
        public List<AssetList> AssetLists { get; set; } = new List<AssetList>();
        public List<Attachment> Attachments { get; set; } = new List<Attachment>();
        /// <summary>Dashboard components: ComponentID, DashboardType, ChartOrder, Name and Settings (XML, as the app reads it).</summary>
        public List<JObject> Dashboards { get; set; } = new List<JObject>();
        /// <summary>The start of the customer's inventory cycle: assets not found since are missing.</summary>
        public DateTime InventoryStartDate { get; set; }

        /// <summary>Tags the handhelds reported as found, kept as they came.</summary>
        [JsonIgnore] public List<JObject> TagsFound { get; } = new List<JObject>();
        /// <summary>Change counter: every change of a location, asset or tag takes the next value.</summary>
        [JsonIgnore] public long Version { get; set; } = 1;
        [JsonIgnore] public List<(long Version, string Kind, int ID)> Removed { get; } = new List<(long, string, int)>();
        /// <summary>Locations each device chose to synchronise, by device id.</summary>
        [JsonIgnore] public Dictionary<string, HashSet<int>> SelectedLocations { get; } = new Dictionary<string, HashSet<int>>(StringComparer.OrdinalIgnoreCase);
        [JsonIgnore] public Dictionary<string, JObject> HandheldSettings { get; } = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);

        public JObject Location(int id) => Locations.FirstOrDefault(l => (int)l["ID"] == id);
        public JObject Asset(int id) => Assets.FirstOrDefault(a => (int)a["ID"] == id);

        public long Touch(JObject item)
        {
            item["Version"] = ++Version;
            item["ModificationTime"] = DateTime.UtcNow;
            return Version;
        }

        public string FullName(int? locationId)
        {
            var names = new List<string>();
            var location = locationId.HasValue ? Location(locationId.Value) : null;
            while (location != null && names.Count < 100)
            {
                names.Insert(0, (string)location["Name"]);
                var parent = (int?)location["ParentID"];
                location = parent.HasValue ? Location(parent.Value) : null;
            }
            return string.Join(" / ", names);
        }

        public int Level(JObject location)
        {
            var level = 0;
            var parent = (int?)location["ParentID"];
            while (parent.HasValue && Location(parent.Value) is JObject p && level < 100)
            {
                level++;
                parent = (int?)p["ParentID"];
            }
            return level;
        }

        public bool IsLeaf(int id) => !Locations.Any(l => (int?)l["ParentID"] == id);

        /// <summary>The location with all locations below it.</summary>
        public HashSet<int> Subtree(IEnumerable<int> roots)
        {
            var result = new HashSet<int>();
            var queue = new Queue<int>(roots);
            while (queue.Count > 0)
            {
                var id = queue.Dequeue();
                if (result.Add(id))
                {
                    foreach (var child in Locations.Where(l => (int?)l["ParentID"] == id))
                    {
                        queue.Enqueue((int)child["ID"]);
                    }
                }
            }
            return result;
        }

        /// <summary>The asset whose own tags or extra tags hold the given UPC, EPC or beacon id.</summary>
        public JObject AssetByTag(string tag)
        {
            if (string.IsNullOrEmpty(tag))
            {
                return null;
            }
            bool Same(JToken t) => string.Equals((string)t, tag, StringComparison.OrdinalIgnoreCase);
            return Assets.FirstOrDefault(a => Same(a["Upc"]) || Same(a["Epc"]) || Same(a["BeaconID"]))
                ?? AssetTags.Where(t => Same(t["Upc"]) || Same(t["Epc"]) || Same(t["BeaconID"]))
                            .Select(t => Asset((int)t["AssetID"])).FirstOrDefault(a => a != null);
        }

        public JObject LocationByTag(string tag)
        {
            bool Same(JToken t) => !string.IsNullOrEmpty(tag) && string.Equals((string)t, tag, StringComparison.OrdinalIgnoreCase);
            return Locations.FirstOrDefault(l => Same(l["Upc"]) || Same(l["Epc"]) || Same(l["VatBeaconID"]));
        }
    }

    /// <summary>A signed-in user: the customer and the user the token was handed to.</summary>
    public class Caller
    {
        public Customer Customer { get; set; }
        public SeedUser User { get; set; }
    }

    /// <summary>A replication session: what the device asked for and the databases on the way.</summary>
    public class Session
    {
        public Guid ID { get; set; }
        public Caller Caller { get; set; }
        public int Mode { get; set; }
        public string DeviceId { get; set; }
        public List<int> AssetListIds { get; set; } = new List<int>();
        public byte[] Snapshot { get; set; }
        public MemoryStream Upload { get; } = new MemoryStream();
        public int UploadStatus { get; set; } = Services.UpdateNotStarted;
        public string UploadMessage { get; set; }
    }

    public class Store
    {
        private readonly object gate = new object();

        public Store(Seed seed, string schemaPath)
        {
            Seed = seed;
            SchemaPath = schemaPath;
        }

        public Seed Seed { get; }
        public string SchemaPath { get; }
        public object Gate => gate;
        public Dictionary<string, Caller> Tokens { get; } = new Dictionary<string, Caller>();
        public Dictionary<Guid, Session> Sessions { get; } = new Dictionary<Guid, Session>();
        public HashSet<string> AcceptedTerms { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public static Store Load(string seedPath, string schemaPath)
        {
            var seed = JsonConvert.DeserializeObject<Seed>(File.ReadAllText(seedPath));
            return new Store(seed, schemaPath);
        }

        public Customer FindCustomer(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }
            // A support account signs in as "<customer>/SUPPORT".
            var plain = name.Trim();
            if (plain.EndsWith("/SUPPORT", StringComparison.OrdinalIgnoreCase))
            {
                plain = plain.Substring(0, plain.Length - "/SUPPORT".Length);
            }
            return Seed.Customers.FirstOrDefault(c => string.Equals(c.Name, plain, StringComparison.OrdinalIgnoreCase));
        }

        public static SeedUser FindUser(Customer customer, string login)
        {
            return customer?.Users.FirstOrDefault(u => string.Equals(u.Login, login, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Who is calling: the AuthToken header (base64 of the token), else basic credentials
        /// "CUSTOMER:login:password", else the authToken query value of the handlers.
        /// </summary>
        public Caller Authenticate(string authTokenHeader, string authorization, string authTokenQuery)
        {
            foreach (var encoded in new[] { authTokenHeader, authTokenQuery })
            {
                var token = Decode(encoded);
                if (token != null && Tokens.TryGetValue(token, out var caller))
                {
                    return caller;
                }
            }
            if (!string.IsNullOrEmpty(authorization) && authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                var parts = (Decode(authorization.Substring(6).Trim()) ?? string.Empty).Split(new[] { ':' }, 3);
                if (parts.Length == 3)
                {
                    var customer = FindCustomer(parts[0]);
                    var user = FindUser(customer, parts[1]);
                    if (user != null && user.Password == parts[2] && !IsExpired(user))
                    {
                        return new Caller { Customer = customer, User = user };
                    }
                }
            }
            return null;
        }

        public static bool IsExpired(SeedUser user) => user.ExpirationDate.HasValue && user.ExpirationDate.Value < DateTime.UtcNow;

        private static string Decode(string base64)
        {
            if (string.IsNullOrEmpty(base64))
            {
                return null;
            }
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
