/*
 * Holds one title and value pair for a read-only list of location details, and builds such lists
 * from a location and the dynamic location configuration. The compact converter adds a barcode row
 * when it is configured as visible on the device. It adds EPC and beacon rows only when they are
 * also enabled in the app configuration. It then adds one row per configured field. The
 * full-location converter adds all three fixed rows unconditionally before the field rows.
 */
using System.Collections.Generic;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Providers;
using ServiceDynamicLocationConfiguration = DrabeLix.Common.CustomEntities.Location.DynamicLocationConfiguration;
using Location = DrabeLix.Common.Entities.Locations.Location;

namespace DrabeLix.Core.ViewModels
{
    public class LocationFieldViewModel : BaseViewModel, IReadonlyListItem
    {
        private string title;
        private string value;

        /// <summary>
        /// Column is left null by this constructor.
        /// </summary>
        public LocationFieldViewModel(string title, string value)
        {
            Title = title;
            Value = value;
        }

        /// <summary>
        /// Column is set only here; both converters in this class use the two-argument form.
        /// </summary>
        public LocationFieldViewModel(string column, string title, string value)
        {
            Column = column;
            Title = title;
            Value = value;
        }

        public string Column { get; set; }

        public override string Title
        {
            get { return title; }
            set
            {
                title = value;
                RaisePropertyChanged("Title");
            }
        }

        public string Value
        {
            get { return value; }
            set
            {
                this.value = value;
                RaisePropertyChanged("Value");
            }
        }

		/// <summary>
		/// Returns an empty list when either argument is null.
		/// </summary>
		public static List<LocationFieldViewModel> ConvertCompactLocationToListItems(CompactLocation compactLocation, ServiceDynamicLocationConfiguration dynamicLocationInfo)
		{
			var result = new List<LocationFieldViewModel>();
			if (compactLocation != null && dynamicLocationInfo != null)
			{
				var upcTitle = dynamicLocationInfo.Upc != null ? dynamicLocationInfo.Upc.Title : "Barcode";
				var epcTitle = dynamicLocationInfo.Epc != null ? dynamicLocationInfo.Epc.Title : "Epc";
				var beaconTitle = dynamicLocationInfo.VatBeaconID != null ? dynamicLocationInfo.VatBeaconID.Title : "BeaconID";

				if (dynamicLocationInfo.Upc != null && dynamicLocationInfo.Upc.VisibleOnMobileDevice)
				{
					result.Add(new LocationFieldViewModel(upcTitle, compactLocation.Upc));
				}

				// EPC rows need both the app-wide RFID switch and a visible EPC configuration
				// entry. The beacon row below needs beacon support in the same way.
				if (ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.RfidSupport
					&& dynamicLocationInfo.Epc != null && dynamicLocationInfo.Epc.VisibleOnMobileDevice)
				{
					result.Add(new LocationFieldViewModel(epcTitle, compactLocation.Epc));
				}

				if (ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.BeaconDevicesSupport
					&& dynamicLocationInfo.VatBeaconID != null && dynamicLocationInfo.VatBeaconID.VisibleOnMobileDevice)
				{
					result.Add(new LocationFieldViewModel(beaconTitle, compactLocation.VatBeaconID));
				}

				if (dynamicLocationInfo.Fields != null)
				{
					for (var index = 0; index < dynamicLocationInfo.Fields.Count; index++)
					{
						var field = dynamicLocationInfo.Fields[index];
						// Values are matched to fields by position, so compactLocation.Fields must
						// hold at least as many entries as the configuration. For example,
						// configuration field 2 reads value 2.
						var fieldValue = field.ConvertValueToString(compactLocation.Fields[index]);
						result.Add(new LocationFieldViewModel(field.Title, fieldValue));
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Unlike the compact converter, all three fixed rows are always added in EPC, barcode,
		/// beacon order. The configuration's Epc, Upc and VatBeaconID entries must therefore be
		/// non-null.
		/// </summary>
		public static List<LocationFieldViewModel> ConvertLocationToListItems(Location compactLocation, ServiceDynamicLocationConfiguration dynamicLocationInfo)
		{
			var result = new List<LocationFieldViewModel>();
			if (compactLocation != null && dynamicLocationInfo != null)
			{
				result.Add(new LocationFieldViewModel(dynamicLocationInfo.Epc.Title, compactLocation.Epc));
				result.Add(new LocationFieldViewModel(dynamicLocationInfo.Upc.Title, compactLocation.Upc));
				result.Add(new LocationFieldViewModel(dynamicLocationInfo.VatBeaconID.Title, compactLocation.VatBeaconID));

				if (dynamicLocationInfo.Fields != null)
				{
					for (var index = 0; index < dynamicLocationInfo.Fields.Count; index++)
					{
						var field = dynamicLocationInfo.Fields[index];
						// Same positional matching as the compact converter, so the location's
						// Fields must be at least as long as the configuration's.
						var fieldValue = field.ConvertValueToString(compactLocation.Fields[index]);
						result.Add(new LocationFieldViewModel(field.Title, fieldValue));
					}
				}
			}

			return result;
		}
	}
}
