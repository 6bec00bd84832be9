/*
 * Defines the asset model and the smaller types sent with it. Asset carries inventory state, tag
 * identifiers, signature and GPS data, plus the custom field list it inherits from DynamicObject.
 * It records changes as flags: MarkModification ORs an AssetModificationType into ModificationType
 * and stamps ModificationTime, the Is properties test single bits, and ResetModificationState
 * clears them. CopyTo and Clone copy scalar state and a fresh copy of the Fields list into another
 * instance. AssetChunk keeps only the per-asset data needed for sorting. CompactAsset and
 * IncomingCompactAsset are flat forms with their own equality and flag handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Configuration.Enums;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Providers;
using DrabeLix.Common.Utils;

namespace DrabeLix.Common.Entities.Assets
{
    /// <summary>
    /// Full asset record. Custom field values sit in the inherited Fields list and take part in
    /// Equals through ArrayHelper.
    /// </summary>
    public class Asset : DynamicObject
    {
        /// <summary>
        /// Starts with an empty tag list and editing allowed. Every other member keeps its type
        /// default, so GuidID is Guid.Empty. CreateNew is the way to get a new asset with a
        /// generated id and New state.
        /// </summary>
        public Asset()
        {
            AssetTags = new List<AssetTag>();
            EditIsAllowed = true;
        }

        /// <summary>
        /// Fills the asset from stored values. BeaconID, GPS, assignee, battery, inventory type,
        /// operation list and Fields are not parameters and keep their defaults. AssetTags and
        /// EditIsAllowed are set the same way as in the parameterless constructor.
        /// </summary>
        public Asset(int id, Guid guidID, int locationId, string locationFullName, string upc, string epc, int userId, DateTime inventoryTime, int prevLocationId, string prevLocationFullName, int prevUserId, DateTime prevInventoryTime, DateTime modificationTime, AssetModificationType modificationType, byte[] vatSignature, string vatSignatureLastName, string vatSignatureFirstName, Guid? parentAssetGuidID)
        {
            Epc = epc;
            ModificationType = modificationType;
            ID = id;
            GuidID = guidID;
            ParentAssetGuidID = parentAssetGuidID;
            LocationID = locationId;
            LocationFullName = locationFullName;
            UserID = userId;
            Upc = upc;
            InventoryTime = inventoryTime;
            PrevLocationID = prevLocationId;
            PrevLocationFullName = prevLocationFullName;
            PrevUserID = prevUserId;
            PrevInventoryTime = prevInventoryTime;
            ModificationTime = modificationTime;
            VatSignature = vatSignature;
            VatSignatureLastName = vatSignatureLastName;
            VatSignatureFirstName = vatSignatureFirstName;
            AssetTags = new List<AssetTag>();
            EditIsAllowed = true;
        }

        /// <summary>
        /// Names compared against configured field columns. DecimalFieldConfiguration checks the
        /// two GPS latitude and longitude names to pick its number format.
        /// </summary>
        public const string InspectionDateFieldName = "InspectionDate";
        public const string AssetClassIDFieldName = "assetclassid";
        public const string VatGpsLatitudeFieldName = "VatGpsLatitude";
        public const string VatGpsLongitudeFieldName = "VatGpsLongitude";
        public const string VatLocationGpsLatitudeFieldName = "VatLocationGpsLatitude";
        public const string VatLocationGpsLongitudeFieldName = "VatLocationGpsLongitude";
        public const string VatGpsAccuracyFieldName = "VatGpsAccuracy";
        public const string AssigneeFieldName = "Assignee";
        public const string AssigneeIDFieldName = "AssigneeID";
        public const string InspectorFieldName = "Inspector";
        public const string DepartmentFieldName = "Department";
        public const string UpcFiledName = "Upc";
        public const string EpcFiledName = "Epc";
        public const string BeaconIDFiledName = "BeaconID";
        public const string ParentAssetGuidIDFiledName = "ParentAssetGuidID";
        public const string GpsDeviceIdFieldName = "GpsDeviceID";
        public const string LocationFieldName = "Location";
        public const string PrevLocationIDFieldName = "PrevLocationID";
        public const string VatInventoryTypeFieldName = "VatInventoryType";
        public const string VatBatteryChargeFieldName = "VatBatteryCharge";
        public const string VatBatteryChargeFromDeviceFieldName = "VatBatteryChargeFromDevice";
        public const string OperationListFieldName = "OperationList";

        public int ID { get; set; }

        public Guid GuidID { get; set; }

        public Guid? ParentAssetGuidID { get; set; }

        public int LocationID { get; set; }

        public string LocationFullName { get; set; }

        public string Upc { get; set; }

        public string Epc { get; set; }

        public string BeaconID { get; set; }

        /// <summary>
        /// Worked out from BeaconID on every read by DisplayTextProvider. It is not stored, so it
        /// needs no copying.
        /// </summary>
        public string BeaconIDFormated
        {
            get
            {
                return DisplayTextProvider.GetBeaconIDDisplayText(BeaconID);
            }
        }

        public int UserID { get; set; }

        public DateTime InventoryTime { get; set; }

        public int PrevLocationID { get; set; }

        public string PrevLocationFullName { get; set; }

        public int PrevUserID { get; set; }

        public DateTime PrevInventoryTime { get; set; }

        public DateTime ModificationTime { get; set; }

        public AssetModificationType ModificationType { get; set; }

        public int? VatBatteryCharge { get; set; }

        public int? VatBatteryChargeFromDevice { get; set; }

        public byte[] VatSignature { get; set; }

        public string VatSignatureLastName { get; set; }

        public string VatSignatureFirstName { get; set; }

        public decimal? VatGpsLatitude { get; set; }

        public decimal? VatGpsLongitude { get; set; }

        public decimal? VatLocationGpsLatitude { get; set; }

        public decimal? VatLocationGpsLongitude { get; set; }

        public int? VatGpsAccuracy { get; set; }

        public int? AssigneeID { get; set; }

        public string NotAllowedAssetFields { get; set; }

        public string ReadOnlyAssetFields { get; set; }

        public InventoryType VatInventoryType { get; set; }

        public AssetOperationType OperationList { get; set; }

        /// <summary>
        /// Cache for DisplayText, filled on first read and kept until ClearCachedData. Editing the
        /// asset does not refresh it, so call ClearCachedData after changes that should show in the
        /// text. Clones start with an empty cache.
        /// </summary>
        private string displayText;
        public string DisplayText
        {
            get
            {
                // If the provider returns null, nothing is cached and the provider is called again
                // on the next read.
                return displayText ?? (displayText = DisplayTextProvider.GetDisplayText(this));
            }
        }

        /// <summary>
        /// Null and the empty string both count as unassigned. CreateNew sets Upc, Epc and BeaconID
        /// to empty strings, so a new asset reports all three as unassigned.
        /// </summary>
        public bool IsUpcAssigned
        {
            get { return !string.IsNullOrEmpty(Upc); }
        }

        public bool IsEpcAssigned
        {
            get { return !string.IsNullOrEmpty(Epc); }
        }

        public bool IsBeaconIDAssigned
        {
            get { return !string.IsNullOrEmpty(BeaconID); }
        }

        /// <summary>
        /// True whenever ModificationType differs from None. Each of the properties below tests one
        /// flag through GetModificationState, so several can be true at once.
        /// </summary>
        public bool IsModified 
        {
            get { return ModificationType != AssetModificationType.None; }
        }
        public bool IsNew 
        {
            get { return GetModificationState(AssetModificationType.New); }
        }
        public bool IsInventoried
        {
            get { return GetModificationState(AssetModificationType.Inventoried); }
        }
        public bool IsUpcModified
        {
            get { return GetModificationState(AssetModificationType.UpdatedUpc); }
        }
        public bool IsEpcModified
        {
            get { return GetModificationState(AssetModificationType.UpdatedEpc); }
        }
        public bool IsBeaconIDModified
        {
            get { return GetModificationState(AssetModificationType.UpdatedBeaconID); }
        }
        public bool IsUpdatedParentChildModified
        {
            get { return GetModificationState(AssetModificationType.UpdatedParentChild); }
        }
        public bool AreFieldsModified
        {
            get
            {
                return GetModificationState(AssetModificationType.UpdatedFields);
            }
        }

        /// <summary>
        /// Both constructors set this to an empty list. CopyTo does not copy it, and Equals does
        /// not compare it, so tag lists must be moved separately. A clone gets a new empty list.
        /// </summary>
        public List<AssetTag> AssetTags { get; set; }

        /// <summary>
        /// Not copied by CopyTo or Clone and not compared by Equals.
        /// </summary>
        public UpcEpcAssociation TagAssociation { get; set; }

        /// <summary>
        /// The constructors set this to true, but CreateNew sets it to null. The initializer runs
        /// after the constructor, so null wins there. Equals keeps true, false and null distinct.
        /// </summary>
        public bool? EditIsAllowed { get; set; }

        /// <summary>
        /// Builds an asset not yet stored: ID 0, LocationID and PrevLocationID -1, a new GuidID and
        /// the current UTC time for all three timestamps. Because ModificationType is New, IsNew
        /// and IsModified are true at once. LocationFullName and Fields stay null.
        /// </summary>
        public static Asset CreateNew()
        {
            return new Asset
            {
                ID = 0,
                GuidID = Guid.NewGuid(),
                ParentAssetGuidID = null,
                LocationID = -1,
                Upc = string.Empty,
                Epc = string.Empty,
                BeaconID = string.Empty,
                VatGpsAccuracy = null,
                VatGpsLatitude = null,
                VatGpsLongitude = null,
                VatLocationGpsLatitude = null,
                VatLocationGpsLongitude = null,
                UserID = 0,
                PrevLocationID = -1,
                PrevUserID = 0,
                PrevInventoryTime = DateTime.UtcNow,
                InventoryTime = DateTime.UtcNow,
                ModificationTime = DateTime.UtcNow,
                VatSignature = null,
                VatSignatureLastName = string.Empty,
                VatSignatureFirstName = string.Empty,
                ModificationType = AssetModificationType.New,
                AssigneeID = null,
                EditIsAllowed = null,
                NotAllowedAssetFields = null,
                ReadOnlyAssetFields = null,
                VatInventoryType = InventoryType.Unknown,
                VatBatteryCharge = null,
                VatBatteryChargeFromDevice = null,
                OperationList = AssetOperationType.None
            };
        }

        /// <summary>
        /// Overwrites the target's scalar members with this asset's values. AssetTags,
        /// TagAssociation and the target's cached display text are left as they were.
        /// </summary>
        public void CopyTo(Asset asset)
        {
            asset.ID = this.ID;
            asset.GuidID = this.GuidID;
            asset.ParentAssetGuidID = this.ParentAssetGuidID;
            asset.LocationID = this.LocationID;
            asset.LocationFullName = this.LocationFullName;
            asset.Upc = this.Upc;
            asset.Epc = this.Epc;
            asset.BeaconID = this.BeaconID;
            asset.UserID = this.UserID;
            asset.InventoryTime = this.InventoryTime;
            asset.PrevLocationID = this.PrevLocationID;
            asset.PrevUserID = this.PrevUserID;
            asset.PrevInventoryTime = this.PrevInventoryTime;
            asset.ModificationTime = this.ModificationTime;
            asset.ModificationType = this.ModificationType;
            // An array is assigned by reference, so both assets share the same signature bytes
            // afterwards.
            asset.VatSignature = this.VatSignature;
            asset.VatSignatureLastName = this.VatSignatureLastName;
            asset.VatSignatureFirstName = this.VatSignatureFirstName;
            asset.VatGpsLatitude = this.VatGpsLatitude;
            asset.VatGpsLongitude = this.VatGpsLongitude;
            asset.VatLocationGpsLatitude = this.VatLocationGpsLatitude;
            asset.VatLocationGpsLongitude = this.VatLocationGpsLongitude;
            asset.VatGpsAccuracy = this.VatGpsAccuracy;
            asset.AssigneeID = this.AssigneeID;
            asset.EditIsAllowed = this.EditIsAllowed;
            asset.NotAllowedAssetFields = this.NotAllowedAssetFields;
            asset.ReadOnlyAssetFields = this.ReadOnlyAssetFields;
            asset.VatInventoryType = this.VatInventoryType;
            asset.VatBatteryCharge = this.VatBatteryCharge;
            asset.VatBatteryChargeFromDevice = this.VatBatteryChargeFromDevice;
            asset.OperationList = this.OperationList;
            // A new list is built so adding or removing items on one asset's Fields does not
            // change the other, though the element objects are shared. When this Fields is null,
            // the target keeps its own Fields unchanged.
            if (Fields != null)
            {
                asset.Fields = new List<object>(Fields.Count);
                foreach (var field in Fields)
                {
                    asset.Fields.Add(field);
                }
            }
        }

        /// <summary>
        /// Returns a new Asset typed as object, so callers must cast. The parameterless constructor
        /// runs first, then the initializer overwrites EditIsAllowed with this asset's value and
        /// leaves AssetTags as a new empty list.
        /// </summary>
        public object Clone()
        {
            var asset = new Asset
            {
                ID = this.ID,
                GuidID = this.GuidID,
                ParentAssetGuidID = this.ParentAssetGuidID,
                LocationID = this.LocationID,
                LocationFullName = this.LocationFullName,
                Upc = this.Upc,
                Epc = this.Epc,
                BeaconID = this.BeaconID,
                UserID = this.UserID,
                InventoryTime = this.InventoryTime,
                PrevLocationID = this.PrevLocationID,
                PrevUserID = this.PrevUserID,
                PrevInventoryTime = this.PrevInventoryTime,
                ModificationTime = this.ModificationTime,
                ModificationType = this.ModificationType,
                VatSignature = this.VatSignature,
                VatSignatureLastName = this.VatSignatureLastName,
                VatSignatureFirstName = this.VatSignatureFirstName,
                VatGpsLatitude = this.VatGpsLatitude,
                VatGpsLongitude = this.VatGpsLongitude,
                VatLocationGpsLatitude = this.VatLocationGpsLatitude,
                VatLocationGpsLongitude = this.VatLocationGpsLongitude,
                VatGpsAccuracy = this.VatGpsAccuracy,
                AssigneeID = this.AssigneeID,
                EditIsAllowed = this.EditIsAllowed,
                NotAllowedAssetFields = this.NotAllowedAssetFields,
                ReadOnlyAssetFields = this.ReadOnlyAssetFields,
                VatBatteryCharge = this.VatBatteryCharge,
                VatBatteryChargeFromDevice = this.VatBatteryChargeFromDevice,
                VatInventoryType = this.VatInventoryType,
                OperationList = this.OperationList
            };

            // The clone's Fields stays null when this asset's is null. Otherwise it gets its own
            // list holding the same element objects.
            if (Fields != null)
            {
                asset.Fields = new List<object>(Fields.Count);
                foreach (var field in Fields)
                {
                    asset.Fields.Add(field);
                }
            }

            return asset;
        }

        /// <summary>
        /// Overloads, not overrides, object.Equals, and GetHashCode is not overridden.
        /// Dictionaries, sets and object-typed comparisons of assets therefore still use reference
        /// identity. ID, GuidID and ModificationTime are not part of this comparison.
        /// </summary>
        public bool Equals(Asset other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Strings and flag enums go through static object.Equals or ==, which both treat two
            // nulls as equal. Nullable numbers compare equal only when both are null or both hold
            // the same value.
            return other.LocationID == LocationID &&
                Equals(other.Upc, Upc) &&
                Equals(other.Epc, Epc) &&
                Equals(other.BeaconID, BeaconID) &&
                other.UserID == UserID &&
                other.InventoryTime.Equals(InventoryTime) &&
                other.PrevLocationID == PrevLocationID &&
                other.PrevUserID == PrevUserID &&
                other.PrevUserID == PrevUserID &&
                other.PrevInventoryTime.Equals(PrevInventoryTime) && 
                other.VatSignature == VatSignature &&
                other.VatSignatureLastName == VatSignatureLastName &&
                other.VatSignatureFirstName == VatSignatureFirstName &&
                other.VatGpsLatitude == VatGpsLatitude && 
                other.VatGpsLongitude == VatGpsLongitude &&
                other.VatLocationGpsLatitude == VatLocationGpsLatitude &&
                other.VatLocationGpsLongitude == VatLocationGpsLongitude &&
                other.VatGpsAccuracy == VatGpsAccuracy &&
                other.AssigneeID == AssigneeID &&
                other.EditIsAllowed == EditIsAllowed &&
                other.NotAllowedAssetFields == this.NotAllowedAssetFields &&
                other.ReadOnlyAssetFields == this.ReadOnlyAssetFields &&
                other.VatBatteryCharge == this.VatBatteryCharge &&
                other.VatBatteryChargeFromDevice == this.VatBatteryChargeFromDevice &&
                ArrayHelper.Equals(other.Fields, Fields) &&
                Equals(other.ModificationType, ModificationType) &&
                Equals(other.OperationList, OperationList) &&
                Equals(other.ParentAssetGuidID, ParentAssetGuidID);
        }

        /// <summary>
        /// Clears every modification flag but leaves ModificationTime at the time of the last mark.
        /// </summary>
        public void ResetModificationState()
        {
            ModificationType = AssetModificationType.None;
        }

        /// <summary>
        /// Clears every recorded operation. ModificationType and ModificationTime are untouched.
        /// </summary>
        public void ResetOperationList()
        {
            OperationList = AssetOperationType.None;   
        }

        /// <summary>
        /// Adds a flag without clearing earlier ones: marking UpdatedUpc on a new asset leaves both
        /// IsNew and IsUpcModified true. ModificationTime moves to the current UTC time on every
        /// call, even when the flag was already set.
        /// </summary>
        public void MarkModification(AssetModificationType assetModificationType)
        {
            ModificationType |= assetModificationType;
            ModificationTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Both branches end with the operation combined into OperationList, because ORing into
        /// zero gives the same value as assigning. A second operation is therefore added to the
        /// first, never replacing it.
        /// </summary>
        public void MarkOperationType(AssetOperationType assetOperation)
        {
            if ((short)OperationList == 0)
            {
                OperationList = assetOperation;
            }
            else
            {
                OperationList |= assetOperation;
            }
        }

        /// <summary>
        /// After this, the next DisplayText read asks DisplayTextProvider again.
        /// </summary>
        public void ClearCachedData()
        {
            displayText = null;
        }

        /// <summary>
        /// Matching is done entirely by SearchProvider, with this asset and the filter text.
        /// </summary>
        public bool IsMatchFilter(string filter)
        {
            return SearchProvider.IsMatchFilter(this, filter);
        }

        /// <summary>
        /// True if any bit of the given flag is set. With a combined mask such as New|Inventoried,
        /// it returns true when either one is set.
        /// </summary>
        private bool GetModificationState(AssetModificationType assetModificationType)
        {
            return (ModificationType & assetModificationType) != 0;
        }

        /// <summary>
        /// Falls back to "Barcode" when there is no application configuration, no asset
        /// configuration, or no Upc entry. A Upc entry whose Title is null still returns null.
        /// </summary>
        public static string UpcTitle()
        {
            var assetConfiguration = ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration;
            return assetConfiguration?.Upc != null ? assetConfiguration.Upc.Title : "Barcode";
        }
    }

    /// <summary>
    /// The interfalce for sorting for an asset
    /// </summary>
    public class AssetChunk
    {
        /// <summary>
        /// Uses DateTime.MinValue as the inventory time. Date ordering puts newer times first, so
        /// these chunks sort after any dated ones. InventoryType keeps its default.
        /// </summary>
        public AssetChunk(int id, Entities.Enums.AssetSelectionStatus assetSelectionStatus)
        {
            ID = id;
            Status = assetSelectionStatus;
            InventoDateTime = DateTime.MinValue;
        }

        public AssetChunk(int id, Entities.Enums.AssetSelectionStatus assetSelectionStatus, DateTime inventoryTime, InventoryType inventoryType)
        {
            ID = id;
            Status = assetSelectionStatus;
            InventoDateTime = inventoryTime;
            InventoryType = inventoryType;
        }

        /// <summary>
        /// Status is worked out by AssetStatusHelper from the current and previous location, the
        /// inventory time, the location id list and the inventory start date. InventoryType keeps
        /// its default.
        /// </summary>
        public AssetChunk(int id, int locationId, int prevLocationId, DateTime inventoryTime, List<int> locationIds, DateTime inventoryStartDate)
        {
            ID = id;
            InventoDateTime = inventoryTime;
            Status = Utils.AssetStatusHelper.GetAssetStatus(locationId, prevLocationId, inventoryTime, locationIds, inventoryStartDate);
        }

        public int ID { get; set; }

        public Entities.Enums.AssetSelectionStatus Status { get; set; }

        public DateTime InventoDateTime { get; set; }

        public InventoryType InventoryType { get; set; }


        /// <summary>
        /// Comparison that can be passed to List.Sort. Under InventoryStatus sorting, chunks go by
        /// ascending status, then ascending ID. Under any other setting they go by inventory time,
        /// newest first, then ascending ID. For example, times 10:00 and 12:00 sort as 12:00 then
        /// 10:00, and equal times fall back to ID so 3 comes before 7.
        /// </summary>
        public static int CompareAssetChunks(AssetChunk x, AssetChunk y)
        {
            // The sort setting is read on every comparison, so ApplicationConfiguration must be
            // loaded before sorting. A null configuration throws here.
            if (ConfigurationManager.Instance.ApplicationConfiguration.SortAssetType == SortAssetsType.InventoryStatus)
            {
                if (x.Status != y.Status)
                {
                    return x.Status.CompareTo(y.Status);
                }

                return x.ID - y.ID;
            }

            if (x.InventoDateTime != y.InventoDateTime)
            {
                // The arguments are swapped to reverse the natural order, which puts the later
                // time first.
                return y.InventoDateTime.CompareTo(x.InventoDateTime);
            }

            return x.ID - y.ID;
        }
    }

    /// <summary>
    /// The class to represent the asset class
    /// </summary>
    public class AssetClass
    {
        public AssetClass()
        {
        }

        public AssetClass(int id, string assetClassName, string description)
        {
            ID = id;
            AssetClassName = assetClassName;
            Description = description;
        }

        public int ID { get; set; }

        public string AssetClassName { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// The class to represent the asset class attribute
    /// </summary>
    public class AssetClassAttributes
    {
        public AssetClassAttributes()
        {
        }

        public AssetClassAttributes(int id, int assetClassId, string attribute)
        {
            ID = id;
            AssetClassID = assetClassId;
            Attribute = attribute;
        }

        public int ID { get; set; }

        public int AssetClassID { get; set; }

        public string Attribute { get; set; }
    }

    /// <summary>
    /// The compact asset to send to and from client
    /// </summary>
    public class CompactAsset
    {
        public int ID { get; set; }

        public Guid GuidID { get; set; }

        public Guid? ParentAssetGuidID { get; set; }

        public int LocationID { get; set; }

        public string LocationName { get; set; }

        public string LocationFullName { get; set; }

        public string Upc { get; set; }

        public string Epc { get; set; }

        public string BeaconID { get; set; }

        /// <summary>
        /// Worked out from BeaconID by DisplayTextProvider on each read. It is not stored, so it is
        /// not part of equality or hashing.
        /// </summary>
        public string BeaconIDFormated
        {
            get
            {
                return DisplayTextProvider.GetBeaconIDDisplayText(BeaconID);
            }
        }

        public int InspectorID { get; set; }

        public DateTime InspectionDate { get; set; }

        public int PrevLocationID { get; set; }

        public string PrevLocationFullName { get; set; }

        public int AssetClassID { get; set; }

        public int? AssigneeID { get; set; }

        public List<object> Fields { get; set; }

        public bool? EditIsAllowed { get; set; }

        public string NotAllowedAssetFields { get; set; }

        public string ReadOnlyAssetFields { get; set; }

        /// <summary>
        /// Typed as ModificationType, not the AssetModificationType that Asset and
        /// IncomingCompactAsset use.
        /// </summary>
        public ModificationType ModificationType { get; set; }

        public InventoryType VatInventoryType { get; set; }

        public AssetOperationType OperationList { get; set; }


        /// <summary>
        /// Unlike Asset.Equals, this compares ID and VatInventoryType. Fields goes through
        /// ArrayHelper, and nullable members are equal only when both are null or hold the same
        /// value.
        /// </summary>
        public bool Equals(CompactAsset other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return other.ID == ID && 
                other.LocationID == LocationID &&
                Equals(other.Upc, Upc) &&
                Equals(other.Epc, Epc) &&
                Equals(other.BeaconID, BeaconID) &&
                other.InspectorID == InspectorID &&
                other.InspectionDate.Equals(InspectionDate) &&
                other.PrevLocationID == PrevLocationID &&
                other.AssetClassID == AssetClassID &&
                other.AssigneeID == AssigneeID &&
                other.EditIsAllowed == EditIsAllowed &&
                Equals(other.NotAllowedAssetFields, NotAllowedAssetFields) &&
                Equals(other.ReadOnlyAssetFields, ReadOnlyAssetFields) &&
                ArrayHelper.Equals(other.Fields, Fields) &&
                Equals(other.ModificationType, ModificationType) &&
                Equals(other.VatInventoryType, VatInventoryType) &&
                Equals(other.OperationList, OperationList) &&
                Equals(other.ParentAssetGuidID, ParentAssetGuidID);
        }

        /// <summary>
        /// The exact type check means an instance of a subclass never equals a CompactAsset. Only
        /// then does it defer to the typed overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != typeof(CompactAsset))
            {
                return false;
            }

            return Equals((CompactAsset)obj);
        }

        /// <summary>
        /// Combines members by multiplying by 397 and XORing the next member, inside an unchecked
        /// block so overflow wraps and never throws. Null references and empty nullables add 0. For
        /// example, ID 5 and LocationID 2 give (5 × 397) ^ 2 = 1985 ^ 2 = 1987 after two steps. The
        /// hash reads mutable properties, so changing an instance used as a dictionary key or set
        /// member makes it unfindable.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = ID;
                result = (result * 397) ^ LocationID;
                result = (result * 397) ^ (LocationFullName != null ? LocationFullName.GetHashCode() : 0);
                result = (result * 397) ^ (Upc != null ? Upc.GetHashCode() : 0);
                result = (result * 397) ^ (Epc != null ? Epc.GetHashCode() : 0);
                result = (result * 397) ^ (BeaconID != null ? BeaconID.GetHashCode() : 0);
                result = (result * 397) ^ InspectorID;
                result = (result * 397) ^ InspectionDate.GetHashCode();
                result = (result * 397) ^ PrevLocationID;
                result = (result * 397) ^ (PrevLocationFullName != null ? PrevLocationFullName.GetHashCode() : 0);
                result = (result * 397) ^ AssetClassID;
                result = (result * 397) ^ (AssigneeID.HasValue ? AssigneeID.Value : 0);
                result = (result * 397) ^ (EditIsAllowed.HasValue ? EditIsAllowed.GetHashCode() : 0);
                result = (result * 397) ^ (Fields != null ? ListHelper<object>.GetHashCode(Fields) : 0);
                result = (result * 397) ^ ModificationType.GetHashCode();
                result = (result * 397) ^ VatInventoryType.GetHashCode();
                result = (result * 397) ^ OperationList.GetHashCode();
                result = (result * 397) ^ (NotAllowedAssetFields != null ? NotAllowedAssetFields.GetHashCode() : 0);
                result = (result * 397) ^ (ReadOnlyAssetFields != null ? ReadOnlyAssetFields.GetHashCode() : 0);
                result = (result * 397) ^ (ParentAssetGuidID.HasValue ? ParentAssetGuidID.GetHashCode() : 0);
                return result;
            }
        }
    }

    /// <summary>
    /// The base dynamic entity to convey custom fields
    /// </summary>
    public class DynamicObject
    {
        /// <summary>
        /// Plain backing store with no copying on get or set. The list is shared with whoever
        /// assigns or reads it, and it is null until someone assigns it.
        /// </summary>
        private List<object> fields;
        public List<object> Fields
        {
            get
            {
                return fields;
            }

            set
            {
                fields = value;
            }
        }
    }

    /// <summary>
    /// The asset from the marshaller to Client
    /// </summary>
    public class IncomingCompactAsset
    {
        public int ID { get; set; }

        public Guid GuidID { get; set; }

        public Guid? ParentAssetGuidID { get; set; }

        public int LocationID { get; set; }

        public int PrevLocationID { get; set; }

        public string Upc { get; set; }

        public string Epc { get; set; }

        public string BeaconID { get; set; }

        public int InspectorID { get; set; }

        public DateTime InspectionDate { get; set; }

        public int AssetClassID { get; set; }

        public DateTime ModificationTime { get; set; }

        public AssetModificationType ModificationType { get; set; }

        /// <summary>
        /// Held as a list of bytes, whereas Asset keeps its signature as a byte array.
        /// </summary>
        public List<byte> VatSignature { get; set; }

        public string VatSignatureLastName { get; set; }

        public string VatSignatureFirstName { get; set; }

        public decimal? VatGpsLatitude { get; set; }

        public decimal? VatGpsLongitude { get; set; }

        public int? VatGpsAccuracy { get; set; }

        public int? AssigneeID { get; set; }

        public string NotAllowedAssetFields { get; set; }

        public string ReadOnlyAssetFields { get; set; }

        /// <summary>
        /// Typed as CompactAssetInventoryType, not the InventoryType used by Asset and
        /// CompactAsset.
        /// </summary>
        public CompactAssetInventoryType VatInventoryType { get; set; }

        public AssetOperationType OperationList { get; set; }

        public List<object> Fields { get; set; }

        /// <summary>
        /// ORs the flag into ModificationType, keeping any flags already set. Unlike
        /// Asset.MarkModification, it leaves ModificationTime unchanged.
        /// </summary>
        public void AddModificationType(AssetModificationType compactAssetModificationType)
        {
            ModificationType |= compactAssetModificationType;
        }
    }
}
