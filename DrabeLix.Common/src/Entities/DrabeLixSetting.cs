using System;
using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Entities
{
    /// <summary>
    /// Local app settings stored in the Setting table.
    /// </summary>
    [SQLite.Table("Setting")]
    [Table("Setting")]
    public class DrabeLixSetting : IBusinessEntity
    {
        public DrabeLixSetting()
        {
            // Defaults to true for newly created settings; rows loaded with a null value stay
            // null.
            InventoryDuringAssociation = true;
        }

        [SQLite.AutoIncrement, SQLite.PrimaryKey]
        [AutoIncrement, PrimaryKey]
        public int ID { get; set; }

        public string LastCustomer { get; set; }

        public string LastUser { get; set; }

        public bool IsUrlLast { get; set; }

        public string LastCustomCustomerUrl { get; set; }

        public DateTime? TermsAndConditionsLastModificationTime { get; set; }

        /// <summary>
        /// Holds the last user's password as given; this class does not hash it.
        /// </summary>
        public string LastUserPassword { get; set; }

        public string LastServerUrl { get; set; }

        public string Token { get; set; }

        public DateTime? LastActivity { get; set; }

        /// <summary>
        /// The login timeout; its unit is fixed by the code that reads it.
        /// </summary>
        public int LoginTimeout { get; set; }
        
        public bool Use2DFormat { get; set; }

        /// <summary>
        /// Gets or sets the user identifier.
        /// </summary>
        /// <value>
        /// The user identifier.
        /// </value>
        public int? UserId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether inventory is conducted during association.
        /// </summary>
        public bool? InventoryDuringAssociation { get; set; }

        /// <summary>
        /// Fast associations mode.
        /// </summary>
        public bool? FastAssociationsMode { get; set; }

        public string SerialNumberFieldName { get; set; }

        /// <summary>
        /// Ins: android tag reader mac address
        /// </summary>
        public string TagReaderMacAddress { get; set; }

        /// <summary>
        /// Gets or sets the <c>MapViewType</c> value. Used for a last map view type.
        /// </summary>
        /// <value>
        /// The map view type value.
        /// </value>
        public int? MapViewType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show user location on map.
        /// </summary>
        /// <value>
        ///   <c>true</c> if shows if the user location; otherwise, <c>false</c>.
        /// </value>
        public bool? ShowUserLocation { get; set; }

        /// <summary>
        /// The left and right values form the beacon range filter; null means not configured.
        /// </summary>
        public float? LeftBeaconRangeFilter { get; set; }

        public float? RightBeaconRangeFilter { get; set; }

        public bool? DefaultCameraLightModeOn { get; set; }

        public bool? TreeViewMode { get; set; }

        public string LastScannerType { get; set; }

        public string SamlAuthToken { get; set; }

        public bool? UseSamlLogin { get; set; }

        public int? SamlProviderID { get; set; }

        public string UserNoPermissionsMessage { get; set; }

        public string SamlReturnUri { get; set; }
    }
}
