// Stands in for the asset server's AssetsRestService, LocationsRestService and ReportsRestService
// methods and its attachments handler, computed from the request and the customer's data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace AssetServer
{
    public partial class Services
    {
        private object More(string service, string[] segments, JObject request, Caller caller)
        {
            var customer = caller.Customer;
            switch (service + "/" + segments[0])
            {
                case "AssetsRestService/GetAsset": return AssetResult(customer, customer.Asset(Int(request, "Id")));
                case "AssetsRestService/GetAssetForInventory": return AssetResult(customer, customer.AssetByTag(Segment(segments, 1)));
                case "AssetsRestService/FindAssets": return FindAssets(customer, Pattern(Segment(segments, 1)), Segment(segments, 2), Segment(segments, 3));
                case "AssetsRestService/InventoryAsset": return InventoryAsset(request, caller);
                case "AssetsRestService/GetTagInfo": return GetTagInfo(request, customer);
                case "AssetsRestService/GetAssetTags": return GetAssetTags(request, customer);
                case "AssetsRestService/ValidateNewAssetTag": return ValidateNewAssetTag(request, customer);
                case "AssetsRestService/UpdateAssetTags": return UpdateAssetTags(request, customer);
                case "AssetsRestService/GetListOfAssetAttachmets":
                    return new { Success = true, Message = string.Empty, Attachments = customer.Attachments.Where(a => a.AssetID == Int(request, "AssetId")).Select(a => new { a.ID, a.Name }).ToList() };
                case "AssetsRestService/GetLocationsByParentID": return ChildLocations(request, customer);
                case "LocationsRestService/GetLocationsByParentId": return LocationsByParent(request, customer);
                case "LocationsRestService/GetSyncableCountByParent":
                case "LocationsRestService/GetCountByParent":
                    return new { Success = true, Message = string.Empty, ItemsCount = Children(customer, Int(request, "ParentId"), null).Count };
                case "LocationsRestService/GetSyncableCountByFilter":
                case "LocationsRestService/GetCountByFilter":
                    return new { Success = true, Message = string.Empty, ItemsCount = Children(customer, 0, Str(request, "Filter")).Count };
                case "LocationsRestService/GetItemsByPage":
                    return LocationsResult(customer, Page(Children(customer, Int(request, "ParentID"), Str(request, "Filter")), request));
                case "LocationsRestService/Get":
                    return LocationsResult(customer, new[] { customer.Location(Int(request, "Id")) });
                case "LocationsRestService/GetParentLocationById":
                    var child = customer.Location(Int(request, "Id"));
                    return LocationsResult(customer, new[] { child == null || (int?)child["ParentID"] == null ? null : customer.Location((int)child["ParentID"]) });
                case "LocationsRestService/GetLocationsByTag":
                    return LocationsResult(customer, new[] { customer.LocationByTag(Str(request, "Tag")) });
                case "LocationsRestService/UpdateUpcEpc": return UpdateUpcEpc(request, customer);
                case "LocationsRestService/GetItemsCount": return new { Success = true, Message = string.Empty, ItemsCount = customer.Locations.Count };
                case "LocationsRestService/GetChangedItemsCount": return new { Success = true, Message = string.Empty, ItemsCount = Changed(request, customer).Count };
                case "LocationsRestService/GetChangedItems": return ChangedItems(request, customer);
                case "LocationsRestService/GetRemovedIDsCount": return new { Success = true, Message = string.Empty, ItemsCount = Removed(request, customer).Count };
                case "LocationsRestService/GetRemovedIDs": return new { Success = true, Message = string.Empty, Items = Removed(request, customer).Where(id => id >= Int(request, "FirstResultId")).Take(Int(request, "MaxResults", 100)).ToList() };
                case "AssetsRestService/GetSearchPredictions": return GetSearchPredictions(request, customer);
                case "AssetsRestService/FindAssetForReplacement": return FindAssetForReplacement(request, customer);
                case "AssetsRestService/ReplaceAsset": return ReplaceAsset(request, caller);
                case "AssetsRestService/AttachImageToAsset": return AttachImageToAsset(request, customer);
                case "AssetsRestService/RemoveAttachments":
                    var removed = Ints(request, "AttachmentIds");
                    var count = customer.Attachments.RemoveAll(a => a.AssetID == Int(request, "AssetId") && removed.Contains(a.ID));
                    return new { Success = count == removed.Count, Message = count == removed.Count ? string.Empty : "Some attachments were not found." };
                case "AssetsRestService/GetAssetsAssociations": return GetAssetsAssociations(request, customer);
                case "AssetsRestService/ValidateAssociation":
                    var validation = JObject.FromObject(ValidateNewAssetTag(new JObject(request) { ["AssetId"] = Get(request, "Id") }, customer));
                    validation["AssetIDs"] = new JArray();
                    return validation;
                case "AssetsRestService/AssociateAndInventoryAsset":
                    var applied = Items(request);
                    new HandheldDatabase(store, customer).ApplyIncomingAssets(applied, caller.User);
                    return AssociationResult(customer, applied.Select(i => Str(i, "GuidID")));
                case "AssetsRestService/UndoAssociations":
                    var undone = Ints(request, "AssetIds").Select(customer.Asset).Where(a => a != null).ToList();
                    undone.ForEach(a => { a["Upc"] = null; a["Epc"] = null; customer.Touch(a); });
                    return AssociationResult(customer, undone.Select(a => (string)a["GuidID"]));
                case "AssetsRestService/GetUpcEpcAssociation":
                    var holder = customer.AssetByTag(Str(request, "Tag"));
                    return holder == null
                        ? new { Success = false, Message = "The tag is not associated.", Association = (object)null }
                        : new { Success = true, Message = string.Empty, Association = (object)new { Upc = holder["Upc"], Epc = holder["Epc"], BeaconID = holder["BeaconID"] } };
                case "AssetsRestService/GetAssetsGpsLocationByFilter": return GetAssetsGpsLocationByFilter(request, customer);
                case "ReportsRestService/GetDashboardConfiguration":
                    return new
                    {
                        Configuration = customer.Dashboards.Where(d => (int?)d["DashboardType"] == Int(request, "DashboardType"))
                                                           .Select(d => new { ComponentID = (int)d["ComponentID"], ChartOrder = (int?)d["ChartOrder"] ?? 0, Name = (string)d["Name"], Settings = (string)d["Settings"] }).ToList()
                    };
                case "ReportsRestService/GetLocationsChartData":
                case "ReportsRestService/GetAssetsLostChartData":
                case "ReportsRestService/GetAssetsExceptionChartData":
                    return ChartData(segments[0], request, customer);
                case "ReplicationRestService/AddOrUpdateAssets":
                    new HandheldDatabase(store, customer).ApplyIncomingAssets(Items(request), caller.User);
                    return new { Success = true, Message = string.Empty };
                case "ReplicationRestService/AddOrUpdateTags":
                    new HandheldDatabase(store, customer).ApplyTagsFound(Items(request), caller.User);
                    return new { Success = true, Message = string.Empty };
                case "LocationsRestService/AddOrUpdate":
                    new HandheldDatabase(store, customer).ApplyLocations(Items(request));
                    return new { Success = true, Message = string.Empty };
            }
            return null;
        }

        /// <summary>Assets of the location (and below it) whose tags or searchable fields contain the filter.</summary>
        private static List<JObject> Search(Customer customer, string filter, int locationId, IEnumerable<string> fields)
        {
            var within = locationId > 0 ? customer.Subtree(new[] { locationId }) : null;
            return customer.Assets.Where(a => (within == null || within.Contains((int?)a["LocationID"] ?? -1))
                                              && (string.IsNullOrEmpty(filter) || fields.Any(n => ((string)a[n] ?? string.Empty).IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)))
                                  .ToList();
        }

        private static List<string> SearchFields(Customer customer)
        {
            return new[] { "Upc", "Epc", "BeaconID" }.Concat(customer.AssetProperties.Where(p => (bool?)p["UsedForSearch"] == true).Select(p => (string)p["Name"])).ToList();
        }

        private static object GetSearchPredictions(JObject request, Customer customer)
        {
            var filter = Str(request, "Filter") ?? string.Empty;
            var fields = SearchFields(customer);
            var predictions = Search(customer, filter, Int(request, "LocationId"), fields)
                .SelectMany(a => fields.Select(n => (string)a[n]))
                .Where(v => !string.IsNullOrEmpty(v) && v.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)
                .Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(v => v).Take(Math.Max(Int(request, "ResultLimit", 10), 1)).ToList();
            return new { Success = true, Message = string.Empty, Predictions = predictions };
        }

        private static object FindAssetForReplacement(JObject request, Customer customer)
        {
            var id = Int(request, "Id");
            var asset = id > 0 ? customer.Asset(id) : customer.AssetByTag(Str(request, "Upc"));
            if (asset == null)
            {
                return new { Success = false, Message = "Asset not found.", Asset = (JObject)null, AssetAlreadyReplaced = false };
            }
            return new { Success = true, Message = string.Empty, Asset = CompactAsset(customer, asset), AssetAlreadyReplaced = asset["ReplacedByGuidID"] != null };
        }

        /// <summary>
        /// The replacement asset (edited or new, as sent) takes the replaced asset's place; the
        /// replaced asset keeps a note of what replaced it.
        /// </summary>
        private object ReplaceAsset(JObject request, Caller caller)
        {
            var customer = caller.Customer;
            var replaced = customer.AssetByTag(Str(request, "ReplacedUpc")) ?? AssetOf(new JObject { ["AssetGuidId"] = (Get(request, "ReplacedAsset") as JObject)?["GuidID"] }, customer);
            var replacement = Get(request, "ReplacementAsset") as JObject;
            if (replaced == null || replacement == null)
            {
                return new { Success = false, Message = "Asset not found." };
            }
            if (replaced["ReplacedByGuidID"] != null)
            {
                return new { Success = false, Message = "The asset has already been replaced." };
            }
            var incoming = new List<JObject> { replacement };
            if (Get(request, "ReplacedAsset") is JObject replacedAsset)
            {
                incoming.Insert(0, replacedAsset);
            }
            new HandheldDatabase(store, customer).ApplyIncomingAssets(incoming, caller.User);
            var added = customer.Assets.FirstOrDefault(a => string.Equals((string)a["GuidID"], Str(replacement, "GuidID"), StringComparison.OrdinalIgnoreCase))
                        ?? customer.AssetByTag(Str(request, "ReplacementUpc"));
            if (added == null)
            {
                return new { Success = false, Message = "The replacement asset could not be stored." };
            }
            HandheldDatabase.Inventory(added, (int?)replaced["LocationID"] ?? -1, DateTime.UtcNow, caller.User);
            if (Int(request, "Accuracy") > 0)
            {
                added["VatGpsAccuracy"] = Int(request, "Accuracy");
                added["VatGpsLatitude"] = Get(request, "Latitude");
                added["VatGpsLongitude"] = Get(request, "Longitude");
            }
            replaced["ReplacedByGuidID"] = added["GuidID"];
            customer.Touch(added);
            customer.Touch(replaced);
            return new { Success = true, Message = string.Empty };
        }

        /// <summary>Images come in parts (BytesCount of TotalLength); the attachment exists once all parts are in.</summary>
        private object AttachImageToAsset(JObject request, Customer customer)
        {
            var asset = AssetOf(request, customer);
            if (asset == null)
            {
                return new { AttachmentId = 0, Success = false, Message = "Asset not found." };
            }
            var bytes = Get(request, "Bytes");
            var part = bytes is JArray array ? array.Select(t => (byte)(int)t).ToArray() : Convert.FromBase64String((string)bytes ?? string.Empty);
            // A photo comes with an empty attachment name: the file's name stands in.
            var name = string.IsNullOrEmpty(Str(request, "AttachmentName")) ? Str(request, "FileName") : Str(request, "AttachmentName");
            var key = (int)asset["ID"] + "/" + name;
            if (!pendingAttachments.TryGetValue(key, out var buffer))
            {
                pendingAttachments[key] = buffer = new System.IO.MemoryStream();
            }
            buffer.Write(part, 0, Math.Min(Math.Max(Int(request, "BytesCount", part.Length), 0), part.Length));
            if (buffer.Length < Int(request, "TotalLength"))
            {
                return new { AttachmentId = 0, Success = true, Message = string.Empty };
            }
            pendingAttachments.Remove(key);
            var attachment = new Attachment
            {
                ID = customer.Attachments.Select(a => a.ID).DefaultIfEmpty(0).Max() + 1,
                AssetID = (int)asset["ID"],
                Name = name,
                ContentBase64 = Convert.ToBase64String(buffer.ToArray())
            };
            customer.Attachments.Add(attachment);
            return new { AttachmentId = attachment.ID, Success = true, Message = string.Empty };
        }

        private readonly Dictionary<string, System.IO.MemoryStream> pendingAttachments = new Dictionary<string, System.IO.MemoryStream>();

        private static object GetAssetsAssociations(JObject request, Customer customer)
        {
            var serial = Str(request, "SerialNumberField");
            var fields = Bool(request, "SearchOnlyBySerialNumber") && !string.IsNullOrEmpty(serial) ? new List<string> { serial } : SearchFields(customer);
            var found = Search(customer, Str(request, "Filter"), Int(request, "LocationId"), fields);
            var size = Math.Max(Int(request, "PaginationSize", 50), 1);
            var items = found.Skip(Int(request, "CurrentPageNumber") * size).Take(size).Select(a => CompactAsset(customer, a)).ToList();
            return new { Success = true, Message = string.Empty, Items = items, TotalAssets = found.Count, CurrentAssetsCount = Int(request, "CurrentPageNumber") * size + items.Count };
        }

        private static object AssociationResult(Customer customer, IEnumerable<string> guids)
        {
            var ids = guids.Select(g => customer.Assets.FirstOrDefault(a => g != null && string.Equals((string)a["GuidID"], g, StringComparison.OrdinalIgnoreCase)))
                           .Where(a => a != null).Select(a => new { ID = (int)a["ID"], GuidID = (string)a["GuidID"] }).ToList();
            return new { Success = true, Message = string.Empty, AssetIDs = ids };
        }

        private static object GetAssetsGpsLocationByFilter(JObject request, Customer customer)
        {
            var assetId = Int(request, "AssetId");
            // The app's filter is a pattern where '*' stands for any text ("*abc*"); none matches all.
            var filter = Wildcard(string.IsNullOrEmpty(Str(request, "Filter")) ? "*" : Str(request, "Filter"));
            var found = Search(customer, null, Int(request, "LocationId"), SearchFields(customer)).Where(a => SearchFields(customer).Any(n => filter.IsMatch((string)a[n] ?? string.Empty)));
            var assets = (assetId > 0 ? new List<JObject> { customer.Asset(assetId) } : found)
                .Where(a => a != null && a["VatGpsLatitude"] != null && a["VatGpsLatitude"].Type != JTokenType.Null)
                .Select(a => new { Id = (int)a["ID"], Latitude = (double)a["VatGpsLatitude"], Longitude = (double)a["VatGpsLongitude"], Upc = (string)a["Upc"] })
                .ToList();
            return new { Message = string.Empty, Assets = assets };
        }

        /// <summary>
        /// Chart data of a dashboard component, counted over the assets of the locations its settings
        /// name: assets per location; assets not inventoried since the inspection date (lost); assets
        /// last found away from where they were before (exceptions), grouped as the settings say.
        /// </summary>
        private static object ChartData(string method, JObject request, Customer customer)
        {
            var componentId = Int(request, "ComponentID");
            var component = customer.Dashboards.FirstOrDefault(d => (int?)d["ComponentID"] == componentId);
            if (component == null)
            {
                return new { ComponentID = componentId, IsConfigured = false, Data = new object[0], ActualDateTimeUtc = DateTime.UtcNow };
            }
            var settings = System.Xml.Linq.XDocument.Parse((string)component["Settings"]).Root;
            System.Xml.Linq.XElement Find(string name) => settings.Descendants().FirstOrDefault(e => e.Name.LocalName == name);
            List<int> Numbers(string name) => Find(name)?.Elements().Select(e => int.Parse(e.Value)).ToList() ?? new List<int>();
            var locations = Numbers("Locations");
            var within = locations.Count > 0 ? customer.Subtree(locations) : null;
            var assets = customer.Assets.Where(a => within == null || within.Contains((int?)a["LocationID"] ?? -1)).ToList();
            var refresh = (int?)component["RefreshInterval"] ?? 0;
            if (method == "GetLocationsChartData")
            {
                // A row is labelled with the location's full path only when the chart asks for it.
                var fullName = (bool?)Find("AssetsByLocationsChart")?.Attribute("ShowFullLocationName") ?? false;
                var perLocation = (locations.Count > 0 ? locations : customer.Locations.Where(l => (int?)l["ParentID"] == 0).Select(l => (int)l["ID"]).ToList())
                    .Select(id => new { ItemID = id, XValue = (object)(fullName ? customer.FullName(id) : (string)customer.Location(id)?["Name"]), YValue = (object)assets.Count(a => customer.Subtree(new[] { id }).Contains((int?)a["LocationID"] ?? -1)) }).ToList();
                return new { ComponentID = componentId, IsConfigured = true, RefreshInterval = refresh, ActualDateTimeUtc = DateTime.UtcNow, Data = perLocation, CountByFilter = assets.Count };
            }
            var classes = Numbers("AssetClasses");
            var departments = Numbers("Departments");
            assets = assets.Where(a => (classes.Count == 0 || classes.Contains((int?)a["AssetClassID"] ?? 0)) && (departments.Count == 0 || departments.Contains((int?)a["Department"] ?? 0))).ToList();
            var inspection = Date(Find("InspectionDate")?.Value) ?? DateTime.UtcNow.AddDays(-30);
            var selected = method == "GetAssetsLostChartData"
                ? assets.Where(a => (Date((string)a["InventoryTime"]) ?? DateTime.MinValue) < inspection).ToList()
                : assets.Where(a => a["PrevLocationID"] != null && a["PrevLocationID"].Type != JTokenType.Null && (int?)a["PrevLocationID"] != (int?)a["LocationID"]).ToList();
            var groupBy = Find("GroupByMode")?.Value ?? "Location";
            var groupField = groupBy == "Department" ? "Department" : groupBy == "AssetClass" ? "AssetClassID" : "LocationID";
            var data = selected.GroupBy(a => (int?)a[groupField] ?? 0).OrderBy(g => g.Key)
                               .Select(g => new { ItemID = g.Key, XValue = (object)GroupTitle(customer, groupField, g.Key), YValue = (object)g.Count() }).ToList();
            return new
            {
                ComponentID = componentId,
                IsConfigured = true,
                RefreshInterval = refresh,
                ActualDateTimeUtc = DateTime.UtcNow,
                Data = data,
                GroupByMode = groupBy,
                InspectionDate = method == "GetAssetsLostChartData" ? inspection.ToString("yyyy-MM-dd") : null
            };
        }

        private static string GroupTitle(Customer customer, string field, int key)
        {
            switch (field)
            {
                case "Department": return customer.AssetListFields.FirstOrDefault(f => f.ListName == "Department" && f.ID == key)?.Title ?? key.ToString();
                case "AssetClassID": return (string)customer.AssetClasses.FirstOrDefault(c => (int?)c["ID"] == key)?["AssetClassName"] ?? key.ToString();
                default: return customer.FullName(key);
            }
        }

        private static List<JObject> Items(JObject request) => (Get(request, "Items") as JArray ?? new JArray()).OfType<JObject>().ToList();

        private static string Segment(string[] segments, int index) => segments.Length > index ? Uri.UnescapeDataString(segments[index]) : null;

        /// <summary>CompactAsset: the fixed members and the dynamic field values in the order of the asset properties.</summary>
        private static JObject CompactAsset(Customer customer, JObject asset)
        {
            var location = customer.Location((int?)asset["LocationID"] ?? -1);
            return new JObject
            {
                ["ID"] = asset["ID"],
                ["GuidID"] = asset["GuidID"],
                ["ParentAssetGuidID"] = asset["ParentAssetGuidID"],
                ["LocationID"] = asset["LocationID"],
                ["LocationName"] = location?["Name"],
                ["LocationFullName"] = customer.FullName((int?)asset["LocationID"]),
                ["Upc"] = asset["Upc"],
                ["Epc"] = asset["Epc"],
                ["BeaconID"] = asset["BeaconID"],
                ["PrevLocationID"] = asset["PrevLocationID"] ?? asset["LocationID"],
                ["PrevLocationFullName"] = customer.FullName((int?)asset["PrevLocationID"]),
                ["AssetClassID"] = asset["AssetClassID"] ?? 0,
                ["AssigneeID"] = asset["AssigneeID"],
                ["Fields"] = new JArray(customer.AssetProperties.Select(p => asset[(string)p["Name"]] ?? JValue.CreateNull())),
                ["EditIsAllowed"] = true,
                ["NotAllowedAssetFields"] = location?["NotAllowedAssetFields"],
                ["ReadOnlyAssetFields"] = location?["ReadOnlyAssetFields"]
            };
        }

        private static object AssetResult(Customer customer, JObject asset)
        {
            return asset == null
                ? new { Success = false, Message = "Asset not found.", Asset = (JObject)null }
                : new { Success = true, Message = string.Empty, Asset = CompactAsset(customer, asset) };
        }

        /// <summary>The search segment: base64 of a pattern where '*' stands for any text ("*abc*").</summary>
        private static System.Text.RegularExpressions.Regex Pattern(string segment)
        {
            return Wildcard(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(segment ?? string.Empty)));
        }

        private static System.Text.RegularExpressions.Regex Wildcard(string pattern)
        {
            return new System.Text.RegularExpressions.Regex("^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("\\*", ".*") + "$",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
        }

        /// <summary>Assets whose tags or searchable fields match the pattern, one page at a time (pages count from 1).</summary>
        private static object FindAssets(Customer customer, System.Text.RegularExpressions.Regex filter, string page, string pageSize)
        {
            int.TryParse(page, out var pageNumber);
            int.TryParse(pageSize, out var size);
            var fields = SearchFields(customer);
            var found = customer.Assets.Where(a => fields.Any(n => filter.IsMatch((string)a[n] ?? string.Empty))).ToList();
            var items = found.Skip(Math.Max(pageNumber - 1, 0) * Math.Max(size, 1)).Take(Math.Max(size, 1)).Select(a => CompactAsset(customer, a)).ToList();
            return new { TotalRecords = found.Count, Assets = items };
        }

        private object InventoryAsset(JObject request, Caller caller)
        {
            var customer = caller.Customer;
            var asset = customer.AssetByTag(Str(request, "Upc"));
            if (asset == null)
            {
                return new { Success = false, Message = "Asset not found." };
            }
            var locationId = Int(request, "LocationID");
            if (customer.Location(locationId) == null)
            {
                return new { Success = false, Message = "Location not found." };
            }
            long.TryParse(Str(request, "InventoryTimeTicksUtc"), out var ticks);
            var time = ticks > 0 ? new DateTime(ticks, DateTimeKind.Utc) : DateTime.UtcNow;
            if (Bool(request, "UpdateLocation"))
            {
                HandheldDatabase.Inventory(asset, locationId, time, caller.User);
            }
            else
            {
                asset["InventoryTime"] = time;
                asset["UserID"] = caller.User.ID;
            }
            if (Get(request, "Accuracy") != null && Int(request, "Accuracy") > 0)
            {
                asset["VatGpsAccuracy"] = Int(request, "Accuracy");
                asset["VatGpsLatitude"] = Get(request, "Latitude");
                asset["VatGpsLongitude"] = Get(request, "Longitude");
            }
            customer.Touch(asset);
            return new { Success = true, Message = string.Empty };
        }

        // TagStatus: Unknown, AssociatedToAsset, NotAssociated, UsedByLocationOrEmployee.
        private static object GetTagInfo(JObject request, Customer customer)
        {
            var tag = Str(request, "Tag");
            if (string.IsNullOrEmpty(tag))
            {
                return new { Success = false, Message = "Tag is empty.", TagStatus = 0 };
            }
            var status = customer.AssetByTag(tag) != null ? 1 : customer.LocationByTag(tag) != null ? 3 : 2;
            return new { Success = true, Message = string.Empty, TagStatus = status };
        }

        private static JObject AssetOf(JObject request, Customer customer)
        {
            var guid = Str(request, "AssetGuidId");
            return customer.Assets.FirstOrDefault(a => guid != null && string.Equals((string)a["GuidID"], guid, StringComparison.OrdinalIgnoreCase))
                   ?? customer.Asset(Int(request, "AssetId"));
        }

        private static object GetAssetTags(JObject request, Customer customer)
        {
            var asset = AssetOf(request, customer);
            if (asset == null)
            {
                return new { Success = false, Message = "Asset not found.", AssetTags = (List<JObject>)null };
            }
            var tags = customer.AssetTags.Where(t => (int)t["AssetID"] == (int)asset["ID"])
                                         .Select(t => new JObject(t) { ["AssetGuid"] = asset["GuidID"] }).ToList();
            return new { Success = true, Message = string.Empty, AssetTags = tags };
        }

        /// <summary>A new tag is valid when no other asset and no location carries it already.</summary>
        private static object ValidateNewAssetTag(JObject request, Customer customer)
        {
            var asset = AssetOf(request, customer);
            foreach (var tag in new[] { Str(request, "Upc"), Str(request, "Epc"), Str(request, "BeaconID") }.Where(t => !string.IsNullOrEmpty(t)))
            {
                var owner = customer.AssetByTag(tag);
                if (owner != null && owner != asset)
                {
                    return new { Success = false, Message = $"The tag {tag} belongs to another asset." };
                }
                if (customer.LocationByTag(tag) != null)
                {
                    return new { Success = false, Message = $"The tag {tag} belongs to a location." };
                }
            }
            return new { Success = true, Message = string.Empty };
        }

        private static object UpdateAssetTags(JObject request, Customer customer)
        {
            var removed = Ints(request, "RemovedAssetTagIds");
            customer.AssetTags.RemoveAll(t => removed.Contains((int)t["ID"]));
            foreach (var added in (Get(request, "AddedAssetTags") as JArray ?? new JArray()).OfType<JObject>())
            {
                var asset = AssetOf(new JObject { ["AssetGuidId"] = added["AssetGuid"], ["AssetId"] = added["AssetID"] }, customer);
                if (asset == null)
                {
                    return new { Success = false, Message = "Asset not found." };
                }
                customer.AssetTags.Add(new JObject
                {
                    ["ID"] = customer.AssetTags.Select(t => (int)t["ID"]).DefaultIfEmpty(0).Max() + 1,
                    ["AssetID"] = asset["ID"],
                    ["Upc"] = added["Upc"],
                    ["Epc"] = added["Epc"],
                    ["BeaconID"] = added["BeaconID"]
                });
                customer.Touch(asset);
            }
            return new { Success = true, Message = string.Empty };
        }

        /// <summary>CompactLocation: the location's members, its place in the tree and its dynamic field values.</summary>
        private static JObject CompactLocation(Customer customer, JObject location)
        {
            var id = (int)location["ID"];
            var result = new JObject(location)
            {
                ["ParentID"] = (int?)location["ParentID"] ?? 0,
                ["CompactTitle"] = location["Name"],
                ["FullName"] = customer.FullName(id),
                ["Level"] = customer.Level(location),
                ["IsLeaf"] = customer.IsLeaf(id),
                ["TotalAssetsCount"] = customer.Assets.Count(a => (int?)a["LocationID"] == id),
                ["Fields"] = new JArray(customer.LocationProperties.Select(p => location[(string)p["Name"]] ?? JValue.CreateNull()))
            };
            return result;
        }

        /// <summary>Locations whose name contains the filter, or without a filter the children of the parent.</summary>
        private static List<JObject> Children(Customer customer, int parentId, string filter)
        {
            return customer.Locations.Where(l => string.IsNullOrEmpty(filter)
                                                     ? (int?)l["ParentID"] == parentId && (int)l["ID"] != parentId
                                                     : ((string)l["Name"] ?? string.Empty).IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)
                                     .OrderBy(l => (string)l["Name"], StringComparer.OrdinalIgnoreCase).ToList();
        }

        private static IEnumerable<JObject> Page(IEnumerable<JObject> items, JObject request)
        {
            var count = Int(request, "Count");
            items = items.Skip(Int(request, "Offset"));
            return count > 0 ? items.Take(count) : items;
        }

        /// <summary>CompactLocationResult: the locations found, as CompactLocation items.</summary>
        private static object LocationsResult(Customer customer, IEnumerable<JObject> locations)
        {
            var items = locations.Where(l => l != null).Select(l => CompactLocation(customer, l)).ToList();
            return new { Success = items.Count > 0, Message = items.Count > 0 ? string.Empty : "Location not found.", Items = items };
        }

        /// <summary>LocationsResult of the asset service: the parent's path and its children (or the filter's matches).</summary>
        private static object ChildLocations(JObject request, Customer customer)
        {
            var parentId = Int(request, "ParentID");
            var parent = customer.Location(parentId);
            var leafOnly = (bool?)customer.AssetInfo["EnforceAssetsToBePlacedInLeafLocationsOnly"] ?? true;
            var children = Children(customer, parentId, Str(request, "Filter"))
                .Select(l => new { ID = (int)l["ID"], Name = (string)l["Name"], IsLeaf = customer.IsLeaf((int)l["ID"]), AllowedForInventory = !leafOnly || customer.IsLeaf((int)l["ID"]) })
                .ToList();
            return new
            {
                ID = parentId,
                ParentID = (int?)parent?["ParentID"] ?? 0,
                FullPath = customer.FullName(parentId),
                ModificationTime = customer.Locations.Select(l => (DateTime?)l["ModificationTime"]).Max() ?? DateTime.MinValue,
                Locations = children
            };
        }

        /// <summary>
        /// CompactLocationsResult of the synchronisation screen: the parent and a page of its children
        /// (or of the filter's matches), each with how much of it the device has chosen.
        /// </summary>
        private static object LocationsByParent(JObject request, Customer customer)
        {
            var data = Get(request, "Data") as JObject ?? new JObject();
            var deviceId = Str(request, "DeviceId") ?? string.Empty;
            var parentId = Int(data, "ParentID");
            var parent = customer.Location(parentId);
            customer.SelectedLocations.TryGetValue(deviceId, out var chosen);
            chosen = chosen ?? new HashSet<int>();
            var children = Children(customer, parentId, Str(data, "Filter"))
                .Where(l => !Bool(data, "OnlySelectedLocations") || customer.Subtree(new[] { (int)l["ID"] }).Any(chosen.Contains));
            var items = Page(children, data).Select(l =>
            {
                var below = customer.Subtree(new[] { (int)l["ID"] });
                var state = below.All(chosen.Contains) ? 2 : below.Any(chosen.Contains) ? 1 : 0;
                return new { ID = (int)l["ID"], Name = (string)l["Name"], IsLeaf = customer.IsLeaf((int)l["ID"]), SelectionState = state };
            }).ToList();
            return new
            {
                Success = true,
                Message = string.Empty,
                ID = parentId,
                Name = (string)parent?["Name"],
                ParentID = (int?)parent?["ParentID"] ?? 0,
                Locations = items,
                Items = items
            };
        }

        /// <summary>New tags for a location; refused when another location or an asset carries them.</summary>
        private static object UpdateUpcEpc(JObject request, Customer customer)
        {
            var location = customer.Location(Int(request, "Id"));
            if (location == null)
            {
                return Fail("Location not found.");
            }
            foreach (var name in new[] { "Upc", "Epc", "VatBeaconID" })
            {
                var tag = Str(request, name);
                var other = customer.LocationByTag(tag);
                if (!string.IsNullOrEmpty(tag) && ((other != null && other != location) || customer.AssetByTag(tag) != null))
                {
                    return Fail($"The tag {tag} is already in use.");
                }
            }
            foreach (var name in new[] { "Upc", "Epc", "VatBeaconID" })
            {
                location[name] = Str(request, name);
            }
            customer.Touch(location);
            return new { Success = true, Message = string.Empty };
        }

        /// <summary>Locations changed after the device's version (CurrentVersion), in ID order.</summary>
        private static List<JObject> Changed(JObject request, Customer customer)
        {
            var (since, until) = Versions(request, customer);
            return customer.Locations.Where(l => ((long?)l["Version"] ?? 0) > since && ((long?)l["Version"] ?? 0) <= until).OrderBy(l => (int)l["ID"]).ToList();
        }

        /// <summary>The device's version (CurrentVersion, spelt CurentVersion in the count requests) and the upper bound (MaxVersion).</summary>
        private static (long, long) Versions(JObject request, Customer customer)
        {
            var since = Version(Get(request, "CurrentVersion") ?? Get(request, "CurentVersion"));
            var until = Get(request, "MaxVersion") is JObject max ? Version(max) : customer.Version;
            return (since, until);
        }

        private static object ChangedItems(JObject request, Customer customer)
        {
            var first = Int(request, "FirstResultId");
            var items = Changed(request, customer).Where(l => (int)l["ID"] >= first).Take(Int(request, "MaxResults", 100))
                                                  .Select(l => { var c = CompactLocation(customer, l); c["ModificationType"] = 1; return c; }).ToList();
            return new { Success = true, Message = string.Empty, Items = items };
        }

        private static List<int> Removed(JObject request, Customer customer)
        {
            var (since, until) = Versions(request, customer);
            return customer.Removed.Where(r => r.Kind == "Location" && r.Version > since && r.Version <= until).Select(r => r.ID).OrderBy(id => id).ToList();
        }

        public async Task AttachmentHandler(HttpContext context)
        {
            var caller = Caller(context);
            if (caller == null)
            {
                context.Response.StatusCode = 401;
                return;
            }
            byte[] slice;
            lock (store.Gate)
            {
                int.TryParse(context.Request.Query["attachmentId"], out var id);
                var attachment = caller.Customer.Attachments.FirstOrDefault(a => a.ID == id);
                if (attachment == null)
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                long.TryParse(context.Request.Query["offset"], out var offset);
                long.TryParse(context.Request.Query["length"], out var length);
                slice = Slice(Convert.FromBase64String(attachment.ContentBase64 ?? string.Empty), offset, length);
            }
            context.Response.ContentType = "application/octet-stream";
            await context.Response.Body.WriteAsync(slice, 0, slice.Length);
        }
    }
}
