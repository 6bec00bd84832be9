// Stands in for the asset server's and activation hub's service methods: each reply is computed
// from the request and the data in the Store, in the JSON shapes of the app's request/result classes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace AssetServer
{
    public partial class Services
    {
        private const string Unauthorized = "Authentication failed. Please sign in again.";
        private readonly Store store;
        private readonly Dictionary<string, Caller> samlTokens = new Dictionary<string, Caller>();
        public Services(Store store)
        {
            this.store = store;
        }

        public Store Store => store;

        public Caller Caller(HttpContext context)
        {
            lock (store.Gate)
            {
                return store.Authenticate(context.Request.Headers["AuthToken"], context.Request.Headers["Authorization"], context.Request.Query["authToken"]);
            }
        }

        #region Request helpers
        private static JToken Get(JObject o, string name) => o?.GetValue(name, StringComparison.OrdinalIgnoreCase);
        private static string Str(JObject o, string name) => Get(o, name)?.Type == JTokenType.Null ? null : (string)Get(o, name);
        private static int Int(JObject o, string name, int fallback = 0) => int.TryParse(Str(o, name), NumberStyles.Any, CultureInfo.InvariantCulture, out var v) ? v : fallback;
        private static bool Bool(JObject o, string name) => bool.TryParse(Str(o, name), out var v) && v;
        private static List<int> Ints(JObject o, string name) => (Get(o, name) as JArray)?.Select(t => (int)t).ToList() ?? new List<int>();
        private static Guid SessionId(JObject o) => Guid.TryParse(Str(o, "SessionId"), out var g) ? g : Guid.Empty;

        public static DateTime? Date(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            if (text.StartsWith("/Date(", StringComparison.Ordinal))
            {
                var digits = new string(text.Skip(6).TakeWhile(c => char.IsDigit(c) || c == '-').ToArray());
                return DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(digits)).UtcDateTime;
            }
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var d) ? d : (DateTime?)null;
        }

        private static object Fail(string message) => new { Success = false, Message = message };
        #endregion

        #region Activation hub
        /// <summary>The hub answers for the server it runs beside: the address the request came to.</summary>
        public object Hub(string method, JObject request, string selfUrl)
        {
            lock (store.Gate)
            {
                switch (method)
                {
                    case "Activate": return Activate(request);
                    case "GetAccess": return GetAccess(request, selfUrl);
                    case "VerifyDevice": return VerifyDevice(request);
                    case "GetTermsAndConditions": return GetTermsAndConditions(request);
                    case "AcceptTermsAndConditions": return AcceptTermsAndConditions(request);
                    case "GetCertificateAndServerAddress": return GetCertificateAndServerAddress(request, selfUrl);
                    default: return null;
                }
            }
        }

        // Device activation is a licence check: this stand-in holds no licence, so it always refuses.
        // ActivationResultType: Success, PinDoesNotExist, PinReserved, PinExpired, PinUnavaliable, Error.
        private object Activate(JObject request)
        {
            return new { Result = 1, Message = "PIN does not exist.", ExpireDate = DateTime.MinValue };
        }

        // AccessResultType: Success, CustomerDoesNotExist, UserDoesNotExist, PinDoesNotExist, PinReserved,
        // PinExpired, PinUnavaliable, WrongPassword, Error.
        private object GetAccess(JObject request, string selfUrl)
        {
            return new { Result = 3, Message = "PIN does not exist.", Data = string.Empty };
        }

        // VerifyDeviceResultType: Success, DeviceNotRegistered, PinExpired, PinUnavaliable, Error.
        private object VerifyDevice(JObject request)
        {
            return new { Result = 1, Message = "Device is not registered." };
        }

        // TermsAndConditionsResultType: Success, WrongAppCode, WrongDeviceType, WrongDeviceUID, Error.
        private int CheckApp(JObject request)
        {
            var terms = store.Seed.Terms;
            var appCode = Str(request, "AppCode");
            var deviceType = Str(request, "DeviceType");
            if (string.IsNullOrEmpty(appCode) || (terms.AppCodes.Count > 0 && !terms.AppCodes.Contains(appCode, StringComparer.OrdinalIgnoreCase)))
            {
                return 1;
            }
            if (string.IsNullOrEmpty(deviceType) || (terms.DeviceTypes.Count > 0 && !terms.DeviceTypes.Contains(deviceType, StringComparer.OrdinalIgnoreCase)))
            {
                return 2;
            }
            return 0;
        }

        private object GetTermsAndConditions(JObject request)
        {
            var check = CheckApp(request);
            if (check != 0)
            {
                return new { Result = check, Message = check == 1 ? "Unknown application code." : "Unknown device type." };
            }
            var terms = store.Seed.Terms;
            var seen = Date(Str(request, "TermsAndConditionsModificationTime"));
            // Terms the device has already accepted in this version are not sent again.
            var text = seen.HasValue && seen.Value >= terms.ModificationTime ? string.Empty : terms.Text;
            return new { Result = 0, Message = string.Empty, Text = text, ModificationTime = (DateTime?)terms.ModificationTime };
        }

        private object AcceptTermsAndConditions(JObject request)
        {
            var check = CheckApp(request);
            var deviceUid = Str(request, "DeviceUID");
            if (check == 0 && string.IsNullOrEmpty(deviceUid))
            {
                check = 3;
            }
            if (check != 0)
            {
                return new { Result = check, Message = "The acceptance could not be recorded.", TermsAndConditionsModificationTime = DateTime.MinValue };
            }
            if (Bool(request, "Accepted"))
            {
                store.AcceptedTerms.Add(deviceUid);
            }
            else
            {
                store.AcceptedTerms.Remove(deviceUid);
            }
            return new { Result = 0, Message = string.Empty, TermsAndConditionsModificationTime = store.Seed.Terms.ModificationTime };
        }

        private object GetCertificateAndServerAddress(JObject request, string selfUrl)
        {
            var customer = store.FindCustomer(Str(request, "CustomerName"));
            if (customer == null)
            {
                return new { Result = 1, Message = "Invalid customer name.", ServerUrl = (string)null, UseClientCertificate = false, ClientCertificateKey = string.Empty };
            }
            return new { Result = 0, Message = string.Empty, ServerUrl = selfUrl, UseClientCertificate = false, ClientCertificateKey = string.Empty };
        }
        #endregion

        #region Rest services
        public object Rest(string service, string[] segments, JObject request, Caller caller)
        {
            var method = segments[0];
            lock (store.Gate)
            {
                if (service == "AuthenticationRestService")
                {
                    switch (method)
                    {
                        case "Login": return Login(request);
                        case "TestConnection": return caller != null ? new { Successful = true, ErrorMessage = (string)null } : new { Successful = false, ErrorMessage = Unauthorized };
                    }
                }
                if (caller == null)
                {
                    return new { Success = false, Message = Unauthorized, IsSuccessful = false };
                }
                switch (service + "/" + method)
                {
                    case "AuthenticationRestService/GetCapabilities": return GetCapabilities(request, caller);
                    case "AuthenticationRestService/Logout": return Logout(caller);
                    case "ReplicationRestService/TestConnection": return new { Success = true, Message = string.Empty };
                    case "ReplicationRestService/GetMaxVersion": return new { Success = true, MaxVersion = Version(caller.Customer.Version) };
                    case "ReplicationRestService/BeginSession": return BeginSession(request, caller);
                    case "ReplicationRestService/AddSelectedAssetLists": return AddSelectedAssetLists(request, caller);
                    case "ReplicationRestService/BeginCreateDatabase": return BeginCreateDatabase(request, caller);
                    case "ReplicationRestService/GetCreateDatabaseStatus": return GetCreateDatabaseStatus(request, caller);
                    case "ReplicationRestService/GetDatabaseSize": return GetDatabaseSize(request, caller);
                    case "ReplicationRestService/GetDatabaseInBatch": return GetDatabaseInBatch(request, caller);
                    case "ReplicationRestService/UploadDatabaseInBatch": return UploadDatabaseInBatch(request, caller);
                    case "ReplicationRestService/UpdateServerDatabase": return UpdateServerDatabase(request, caller);
                    case "ReplicationRestService/GetUpdateServerDatabaseStatus": return GetUpdateServerDatabaseStatus(request, caller);
                    case "ReplicationRestService/EndReplicationSession": return EndReplicationSession(request, caller);
                    case "ReplicationRestService/ResetSelectedLocations":
                    case "LocationsRestService/ResetSelectedLocations": return ResetSelectedLocations(request, caller);
                    case "LocationsRestService/AddSelectedLocations": return AddSelectedLocations(request, caller);
                    case "ReplicationRestService/GetAssetLists": return GetAssetLists(caller);
                    case "ReplicationRestService/AddOrUpdateHandheldSettings": return AddOrUpdateHandheldSettings(request, caller);
                    case "ReplicationRestService/GetSynchronizationFilterProfiles": return GetSynchronizationFilterProfiles(caller);
                    case "ReplicationRestService/GetUserSettings": return new { Success = true, Message = string.Empty, UserSettings = caller.User.Settings };
                    case "ReplicationRestService/SaveUserSettings": return SaveUserSettings(request, caller);
                    case "AssetsRestService/GetAssetInfo": return GetAssetInfo(segments, caller);
                    case "LocationsRestService/GetLocationInfo": return GetLocationInfo(segments, caller);
                    case "LocationsRestService/GetCompactEntityInfo": return new { Success = true, Message = string.Empty, LocationInfo = LocationInfo(caller.Customer) };
                }
                return More(service, segments, request, caller);
            }
        }

        /// <summary>The version as the app's EntityVersion carries it: bytes, most significant first.</summary>
        private static object Version(long version)
        {
            var bytes = BitConverter.GetBytes(version);
            Array.Reverse(bytes);
            return new { VersionID = bytes.Select(b => (int)b).ToList() };
        }

        private static long Version(JToken entityVersion)
        {
            var bytes = (entityVersion as JObject)?.GetValue("VersionID", StringComparison.OrdinalIgnoreCase) as JArray;
            return bytes?.Aggregate(0L, (v, b) => (v << 8) | (byte)(int)b) ?? 0;
        }
        #endregion

        #region Authentication
        private object Login(JObject request)
        {
            var customer = store.FindCustomer(Str(request, "Customer"));
            // A token from the SAML sign-in page stands for its user's login and password.
            var saml = samlTokens.TryGetValue(Str(request, "SamlToken") ?? string.Empty, out var signedIn) && signedIn.Customer == customer ? signedIn.User : null;
            var user = saml ?? Store.FindUser(customer, Str(request, "Login"));
            if (user == null || (saml == null && user.Password != Str(request, "Password")))
            {
                return new { Token = (string)null, IsSuccessful = false, AreCredentialsValid = false, IsLoginExpired = false, Id = (int?)null };
            }
            if (Store.IsExpired(user))
            {
                return new { Token = (string)null, IsSuccessful = false, AreCredentialsValid = true, IsLoginExpired = true, Id = (int?)user.ID };
            }
            var token = Guid.NewGuid().ToString("N");
            store.Tokens[token] = new Caller { Customer = customer, User = user };
            return new
            {
                Token = token,
                IsSuccessful = true,
                AreCredentialsValid = true,
                IsLoginExpired = false,
                Id = (int?)user.ID,
                LoginName = user.Login,
                NotAssignedToAnyUserGroup = (bool?)(user.UserGroups.Count == 0)
            };
        }

        private object GetCapabilities(JObject request, Caller caller)
        {
            var customer = store.FindCustomer(Str(request, "Customer")) ?? caller.Customer;
            if (customer != caller.Customer)
            {
                return new { Success = false, Message = "The capabilities of another customer are not available.", Capabilities = (List<string>)null };
            }
            return new { Success = true, Message = string.Empty, Capabilities = customer.Capabilities };
        }

        private object Logout(Caller caller)
        {
            foreach (var token in store.Tokens.Where(t => t.Value.User == caller.User).Select(t => t.Key).ToList())
            {
                store.Tokens.Remove(token);
            }
            return new { IsSuccessful = true, AreCredentialsValid = true, IsLoginExpired = false };
        }

        /// <summary>The customer's SAML options, each signing in at this server's sign-in page (selfUrl).</summary>
        public object GetSamlSettings(JObject request, string selfUrl)
        {
            lock (store.Gate)
            {
                var customer = store.FindCustomer(Str(request, "CustomerName"));
                if (customer == null)
                {
                    return new { Success = false, Message = "Invalid customer name.", IsSamlLoginAllowed = false, SamlOptions = new object[0] };
                }
                var options = customer.SamlOptions.Select(o => new
                {
                    ID = (int)o["ID"],
                    Description = (string)o["Description"],
                    UrlId = (string)o["UrlId"],
                    SignInUrlTemplate = selfUrl + "/VATServer/Saml/SignIn?idp={0}",
                    UserNoPermissionsMessage = (string)o["UserNoPermissionsMessage"],
                    ReturnUri = selfUrl + "/VATServer/Saml/SignIn"
                }).ToList();
                return new { Success = true, Message = string.Empty, IsSamlLoginAllowed = customer.SamlLoginAllowed && !Bool(request, "IsSupportAccount"), SamlOptions = options };
            }
        }

        /// <summary>
        /// The sign-in page of a SAML option (by its UrlId): signs in the option's user and returns
        /// the token the app signs in with, as "SamlToken":"...". Null for an unknown option.
        /// </summary>
        public string SamlSignInPage(string idp)
        {
            lock (store.Gate)
            {
                var customer = store.Seed.Customers.FirstOrDefault(c => c.SamlOptions.Any(o => (string)o["UrlId"] == idp));
                var user = Store.FindUser(customer, (string)customer?.SamlOptions.First(o => (string)o["UrlId"] == idp)["Login"]);
                if (user == null)
                {
                    return null;
                }
                var token = Guid.NewGuid().ToString("N");
                samlTokens[token] = new Caller { Customer = customer, User = user };
                return $"<html><head><title>Signed in</title></head><body><p>Signed in as {user.FullName}.</p><p>{{\"SamlToken\":\"{token}\"}}</p></body></html>";
            }
        }
        #endregion

        #region Replication
        // SnapshotStatus and UpdateServerDatabaseStatus go as numbers: several of their names are
        // aliases of one value (Completed = Successful), which a name on the wire cannot pick out.
        public const int SnapshotCompleted = 2, SnapshotFailed = 3, SnapshotLimitExceeded = 4, SnapshotReady = 5;
        public const int UpdateNotStarted = 0, UpdateCompleted = 2, UpdateFailed = 3;

        private Session Session(JObject request, Caller caller)
        {
            return store.Sessions.TryGetValue(SessionId(request), out var session) && session.Caller.User == caller.User ? session : null;
        }

        private object BeginSession(JObject request, Caller caller)
        {
            var session = new Session { ID = Guid.NewGuid(), Caller = caller, Mode = Int(request, "Mode") };
            store.Sessions[session.ID] = session;
            return new { Success = true, Message = string.Empty, SessionId = session.ID, SyncStartDate = (DateTime?)DateTime.UtcNow, WarningMessage = (string)null };
        }

        private object AddSelectedAssetLists(JObject request, Caller caller)
        {
            var session = Session(request, caller);
            if (session == null)
            {
                return Fail("Replication session not found.");
            }
            var ids = Ints(request, "AssetListsIDs");
            var unknown = ids.Where(id => caller.Customer.AssetLists.All(l => l.ID != id)).ToList();
            if (unknown.Count > 0)
            {
                return Fail("Unknown asset list: " + string.Join(", ", unknown));
            }
            session.AssetListIds = ids;
            return new { Success = true, Message = string.Empty };
        }

        private object BeginCreateDatabase(JObject request, Caller caller)
        {
            var session = Session(request, caller);
            if (session == null)
            {
                return Fail("Replication session not found.");
            }
            session.DeviceId = Str(request, "DeviceId");
            var builder = new HandheldDatabase(store, caller.Customer);
            var assets = builder.AssetsFor(session);
            var limit = Int(request, "MaxAssetsSync");
            int status;
            if (limit > 0 && assets.Count > limit)
            {
                status = SnapshotLimitExceeded;
            }
            else
            {
                session.Snapshot = builder.Build(session, assets);
                status = SnapshotReady;
            }
            return new { Success = true, Message = string.Empty, Status = new { SnapshotStatus = status, WaitTimeInSeconds = 1, StatusWaitTimeInSeconds = 1 } };
        }

        private object GetCreateDatabaseStatus(JObject request, Caller caller)
        {
            var session = Session(request, caller);
            if (session == null)
            {
                return Fail("Replication session not found.");
            }
            return new { Success = true, Message = string.Empty, Status = session.Snapshot != null ? SnapshotCompleted : SnapshotFailed, IncrementalSyncReplicationMode = (bool?)false };
        }

        private object GetDatabaseSize(JObject request, Caller caller)
        {
            var session = Session(request, caller);
            if (session?.Snapshot == null)
            {
                return Fail("Database not found on the server. Please restart the synchronization.");
            }
            return new { Success = true, Message = string.Empty, Size = (long)session.Snapshot.Length };
        }

        private static byte[] Slice(byte[] data, long offset, long length)
        {
            if (offset < 0 || offset >= data.Length || length <= 0)
            {
                return new byte[0];
            }
            var count = (int)Math.Min(length, data.Length - offset);
            var slice = new byte[count];
            Array.Copy(data, offset, slice, 0, count);
            return slice;
        }

        private object GetDatabaseInBatch(JObject request, Caller caller)
        {
            var session = Session(request, caller);
            if (session?.Snapshot == null)
            {
                return Fail("Database not found on the server. Please restart the synchronization.");
            }
            long.TryParse(Str(request, "Offset"), out var offset);
            long.TryParse(Str(request, "Length"), out var length);
            var slice = Slice(session.Snapshot, offset, length);
            // List<byte> travels as an array of numbers.
            return new { Success = true, Message = string.Empty, Length = slice.Length, Data = slice.Select(b => (int)b).ToList() };
        }

        private object UploadDatabaseInBatch(JObject request, Caller caller)
        {
            var session = Session(request, caller);
            if (session == null)
            {
                return Fail("Replication session not found.");
            }
            var data = (Get(request, "Data") as JArray)?.Select(t => (byte)(int)t).ToArray() ?? new byte[0];
            var length = Math.Min(Int(request, "Length"), data.Length);
            session.Upload.Write(data, 0, length);
            return new { Success = true, Message = string.Empty, Length = length };
        }

        private object UpdateServerDatabase(JObject request, Caller caller)
        {
            var session = Session(request, caller);
            if (session == null)
            {
                return Fail("Replication session not found.");
            }
            session.DeviceId = Str(request, "DeviceId");
            try
            {
                new HandheldDatabase(store, caller.Customer).Apply(session.Upload.ToArray(), caller.User);
                session.UploadStatus = UpdateCompleted;
                return new { Success = true, Message = string.Empty, UpdateServerDatabaseStatus = UpdateCompleted, WaitTimeInSeconds = 1, StatusWaitTimeInSeconds = 1 };
            }
            catch (Exception ex)
            {
                session.UploadStatus = UpdateFailed;
                session.UploadMessage = ex.Message;
                return new { Success = false, Message = ex.Message, UpdateServerDatabaseStatus = UpdateFailed, WaitTimeInSeconds = 1, StatusWaitTimeInSeconds = 1 };
            }
        }

        private object GetUpdateServerDatabaseStatus(JObject request, Caller caller)
        {
            var session = Session(request, caller);
            if (session == null)
            {
                return Fail("Replication session not found.");
            }
            return new { Success = true, Message = session.UploadMessage ?? string.Empty, Status = session.UploadStatus };
        }

        private object EndReplicationSession(JObject request, Caller caller)
        {
            var session = Session(request, caller);
            if (session == null)
            {
                return Fail("Replication session not found.");
            }
            store.Sessions.Remove(session.ID);
            return new { Success = true, Message = string.Empty };
        }

        private object AddSelectedLocations(JObject request, Caller caller)
        {
            var deviceId = Str(request, "DeviceId");
            if (string.IsNullOrEmpty(deviceId))
            {
                return Fail("No device identifier.");
            }
            var customer = caller.Customer;
            // 0 stands for every location.
            IEnumerable<int> Expand(List<int> ids) => ids.Contains(0) ? customer.Locations.Select(l => (int)l["ID"]) : customer.Subtree(ids);
            // The device sends the changes to its choice; with no choice yet, none keeps its profile's locations.
            var selected = customer.SelectedLocations.TryGetValue(deviceId, out var chosen) ? chosen : new HashSet<int>();
            selected.UnionWith(Expand(Ints(request, "SelectedIDs")));
            selected.ExceptWith(Expand(Ints(request, "NotSelectedIDs")));
            if (chosen != null || selected.Count > 0)
            {
                customer.SelectedLocations[deviceId] = selected;
            }
            return new { Success = true, Message = string.Empty };
        }

        private object ResetSelectedLocations(JObject request, Caller caller)
        {
            caller.Customer.SelectedLocations.Remove(Str(request, "DeviceId") ?? string.Empty);
            return new { Success = true, Message = string.Empty };
        }

        private object GetAssetLists(Caller caller)
        {
            return new
            {
                Success = true,
                Message = string.Empty,
                AssetLists = caller.Customer.AssetLists.Select(l => new { l.ID, l.Name, IsActive = true, ModificationTime = (DateTime?)null }).ToList()
            };
        }

        private object AddOrUpdateHandheldSettings(JObject request, Caller caller)
        {
            var settings = Get(request, "Settings") as JObject;
            var id = Str(settings, "ID");
            if (string.IsNullOrEmpty(id))
            {
                return Fail("No device identifier.");
            }
            var profile = Int(settings, "SyncProfile");
            // The app sends -1 when no profile was chosen.
            if (profile > 0 && caller.Customer.SyncProfiles.All(p => p.ID != profile))
            {
                return Fail("Unknown synchronization profile.");
            }
            caller.Customer.HandheldSettings[id] = settings;
            return new { Success = true, Message = string.Empty };
        }

        private object GetSynchronizationFilterProfiles(Caller caller)
        {
            return new
            {
                Success = true,
                Message = string.Empty,
                SyncProfiles = caller.Customer.SyncProfiles.Select(p => new { p.ID, p.ProfileName, p.InventoryMode }).ToList()
            };
        }

        private object SaveUserSettings(JObject request, Caller caller)
        {
            var settings = Get(request, "UserSettings") as JObject;
            if (settings == null)
            {
                return Fail("No settings.");
            }
            caller.User.Settings = settings;
            return new { Success = true, Message = string.Empty };
        }
        #endregion

        #region Entity information
        private static long Ticks(string[] segments) => segments.Length > 1 && long.TryParse(segments[1], out var t) ? t : 0;

        private static DateTime InfoTime(JObject info) => Date((string)info["ModificationTime"]) ?? new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static JObject Property(string name, string title, string type, int length)
        {
            return new JObject { ["Name"] = name, ["Title"] = title, ["Type"] = type, ["Length"] = length, ["VisibleOnMobileDevice"] = true };
        }

        /// <summary>
        /// CompactAssetInfo, or null when the app's copy (by modification time) is current: the app
        /// then keeps its cached configuration.
        /// </summary>
        private object GetAssetInfo(string[] segments, Caller caller)
        {
            var info = caller.Customer.AssetInfo;
            var modified = InfoTime(info);
            if (Ticks(segments) >= modified.Ticks)
            {
                return JValue.CreateNull();
            }
            var result = (JObject)info.DeepClone();
            result["ModificationTime"] = modified;
            result["Upc"] = result["Upc"] ?? Property("Upc", "UPC", "String", 256);
            // Assets are looked up by their tag's UPC unless the seed says otherwise.
            result["Upc"]["UsedForSearch"] = result["Upc"]["UsedForSearch"] ?? true;
            result["Epc"] = result["Epc"] ?? Property("Epc", "EPC", "String", 256);
            result["BeaconID"] = result["BeaconID"] ?? Property("BeaconID", "Beacon ID", "String", 44);
            result["Properties"] = new JArray(caller.Customer.AssetProperties);
            return result;
        }

        private JObject LocationInfo(Customer customer)
        {
            var result = (JObject)customer.LocationInfo.DeepClone();
            result["ModificationTime"] = InfoTime(customer.LocationInfo);
            result["Upc"] = result["Upc"] ?? Property("Upc", "UPC", "String", 256);
            result["Epc"] = result["Epc"] ?? Property("Epc", "EPC", "String", 32);
            result["VatBeaconID"] = result["VatBeaconID"] ?? Property("VatBeaconID", "Beacon ID", "String", 44);
            result["Properties"] = new JArray(customer.LocationProperties);
            return result;
        }

        private object GetLocationInfo(string[] segments, Caller caller)
        {
            var info = LocationInfo(caller.Customer);
            return Ticks(segments) >= InfoTime(caller.Customer.LocationInfo).Ticks ? (object)JValue.CreateNull() : info;
        }
        #endregion

        #region Handlers
        public async Task DownloadHandler(HttpContext context)
        {
            var caller = Caller(context);
            byte[] slice = null;
            lock (store.Gate)
            {
                if (caller != null && Guid.TryParse(context.Request.Query["sessionId"], out var id)
                    && store.Sessions.TryGetValue(id, out var session) && session.Caller.User == caller.User && session.Snapshot != null)
                {
                    long.TryParse(context.Request.Query["offset"], out var offset);
                    long.TryParse(context.Request.Query["length"], out var length);
                    slice = Slice(session.Snapshot, offset, length);
                }
            }
            if (caller == null)
            {
                context.Response.StatusCode = 401;
                return;
            }
            // The app reads "False" here as a snapshot that does not exist.
            context.Response.Headers["SnapshotStatus"] = slice != null ? bool.TrueString : bool.FalseString;
            context.Response.ContentType = "application/octet-stream";
            if (slice != null)
            {
                await context.Response.Body.WriteAsync(slice, 0, slice.Length);
            }
        }

        public async Task UploadHandler(HttpContext context)
        {
            var caller = Caller(context);
            var buffer = new MemoryStream();
            await context.Request.Body.CopyToAsync(buffer);
            lock (store.Gate)
            {
                if (caller != null && Guid.TryParse(context.Request.Query["sessionId"], out var id)
                    && store.Sessions.TryGetValue(id, out var session) && session.Caller.User == caller.User)
                {
                    int.TryParse(context.Request.Query["length"], out var length);
                    session.Upload.Write(buffer.GetBuffer(), 0, (int)Math.Min(length, buffer.Length));
                    context.Response.StatusCode = 200;
                    return;
                }
            }
            context.Response.StatusCode = caller == null ? 401 : 404;
        }
        #endregion
    }
}
