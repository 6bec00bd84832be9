using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;

namespace DrabeLix.Common.Entities.Locations
{
    /// <summary>
    /// A location of the local store (table Locations) with its tags, selection and sync state,
    /// asset counts, GPS position and view permissions; custom field values come from
    /// DynamicObject.Fields.
    /// </summary>
    public class Location : DynamicObject
    {
        /// <summary>
        /// The virtual root (ID 0) above the top-level locations.
        /// </summary>
        public static readonly Location RootLocation = new Location(0);

        /// <summary>
        /// The virtual location (ID -1) that holds the assets without a location.
        /// </summary>
        public static readonly Location UnassignedLocation = new Location(-1);

        public Location()
        {
        }

        public Location(int id)
        {
            ID = id;
        }

        public Location(int id, string name, string compactTitle, int parentID, int level, string upc, string epc, string vatBeaconID, bool isLeaf,
                        LocationSelectionState visible, SyncState syncState, int? unAssociatedAssetsCount, int? totalAssetsCount,
                        int? expectedAssetsCount, int? expectedScannedAssetsCount, int? unExpectedScannedAssetsCount, int? unSyncedAssetsCount,
                        decimal vatLatitude, decimal vatLongitude, string notAllowedAssetFields, string readOnlyAssetFields, bool? readOnly,
                        bool? addAssetAllowed, bool? modifyAssetAllowed, bool? isFavorite, string diagramLayout)
        {
            ID = id;
            Name = name;
            CompactTitle = compactTitle;
            ParentID = parentID;
            Level = level;
            Upc = upc;
            Epc = epc;
            VatBeaconID = vatBeaconID;
            IsLeaf = isLeaf;
            Visible = visible;
            SyncState = syncState;
            UnAssociatedAssetsCount = unAssociatedAssetsCount;
            TotalAssetsCount = totalAssetsCount;
            ExpectedAssetsCount = expectedAssetsCount;
            ExpectedScannedAssetsCount = expectedScannedAssetsCount;
            UnExpectedScannedAssetsCount = unExpectedScannedAssetsCount;
            UnSyncedAssetsCount = unSyncedAssetsCount;
            VatLatitude = vatLatitude;
            VatLongitude = vatLongitude;
            NotAllowedAssetFields = notAllowedAssetFields;
            ReadOnlyAssetFields = readOnlyAssetFields;
            ReadOnly = readOnly;
            AddAssetAllowed = addAssetAllowed;
            ModifyAssetAllowed = modifyAssetAllowed;
            IsFavorite = isFavorite;
            DiagramLayout = diagramLayout;
        }

        public int ID { get; set; }

        public string Name { get; set; }

        public string FullName { get; set; }

        public string CompactTitle { get; set; }

        public int ParentID { get; set; }

        public int Level { get; set; }

        public string Upc { get; set; }

        public string Epc { get; set; }

        public string VatBeaconID { get; set; }

        public bool IsLeaf { get; set; }

        public LocationSelectionState Visible { get; set; }

        public SyncState SyncState { get; set; }

        public int? UnAssociatedAssetsCount { get; set; }

        public int? TotalAssetsCount { get; set; }

        public int? ExpectedAssetsCount { get; set; }

        public int? ExpectedScannedAssetsCount { get; set; }

        public int? UnExpectedScannedAssetsCount { get; set; }

        public int? UnSyncedAssetsCount { get; set; }

        public decimal VatLatitude { get; set; }

        public decimal VatLongitude { get; set; }

        public string NotAllowedAssetFields { get; set; }

        public string ReadOnlyAssetFields { get; set; }

        public bool? ReadOnly { get; set; }

        public bool? AddAssetAllowed { get; set; }

        public bool? ModifyAssetAllowed { get; set; }

        public bool? IsFavorite { get; set; }

        public string DiagramLayout { get; set; }

        public double Latitude
        {
            get { return (double)VatLatitude; }
        }

        public double Longitude
        {
            get { return (double)VatLongitude; }
        }

        /// <summary>
        /// The distance from the last GPS fix, set by the search for nearby locations.
        /// </summary>
        public double DistanceInMeters { get; set; }

        public bool IsUpcAssigned
        {
            get { return !string.IsNullOrEmpty(Upc); }
        }

        public bool IsEpcAssigned
        {
            get { return !string.IsNullOrEmpty(Epc); }
        }

        public bool IsVatBeaconIDAssigned
        {
            get { return !string.IsNullOrEmpty(VatBeaconID); }
        }

        /// <summary>
        /// A shallow copy: Fields is shared with the original.
        /// </summary>
        public Location Clone()
        {
            return (Location)MemberwiseClone();
        }

        /// <summary>
        /// Why the asset may not be edited at the location: a new asset where adding is not
        /// allowed, an existing one where modifying is not allowed; null when it may.
        /// </summary>
        public static string DenyNavigateToAssetEditViewModelMessage(Location location, Asset asset)
        {
            if (location == null || asset == null)
            {
                return null;
            }

            if (asset.IsNew)
            {
                return location.AddAssetAllowed == false ? "Adding new assets and attachments to location is not allowed" : null;
            }

            return location.ModifyAssetAllowed == false ? "Modifying asset data is not allowed at this location" : null;
        }

        public static bool DenyNavigateToAssetEditViewModel(Location location, Asset asset)
        {
            return DenyNavigateToAssetEditViewModelMessage(location, asset) != null;
        }

        /// <summary>
        /// The location's count of scanned expected assets over its total count of assets.
        /// </summary>
        public static string GetStatistc(Location location)
        {
            return string.Format("{0}/{1}", location.ExpectedScannedAssetsCount ?? 0, location.TotalAssetsCount ?? 0);
        }

        /// <summary>
        /// The titles of the location tags as the location configuration names them, else their
        /// default titles.
        /// </summary>
        public static string UpcTitle()
        {
            var locationConfiguration = ConfigurationManager.Instance.ApplicationConfiguration?.LocationConfiguration;
            return locationConfiguration?.Upc != null ? locationConfiguration.Upc.Title : "Barcode";
        }

        public static string EpcTitle()
        {
            var locationConfiguration = ConfigurationManager.Instance.ApplicationConfiguration?.LocationConfiguration;
            return locationConfiguration?.Epc != null ? locationConfiguration.Epc.Title : "Epc";
        }

        public static string VatBeaconIDTitle()
        {
            var locationConfiguration = ConfigurationManager.Instance.ApplicationConfiguration?.LocationConfiguration;
            return locationConfiguration?.VatBeaconID != null ? locationConfiguration.VatBeaconID.Title : "BeaconID";
        }
    }
}
