/*
 * Builds the read-only field rows shown for a location from the location configuration. The
 * two-argument overload adds Upc, Epc and VatBeaconID rows when they are configured as visible,
 * with Epc and the beacon row also gated by the RFID and beacon flags of the asset configuration.
 * It then calls the three-argument overload, which walks configuration fields and location values
 * by a shared index. That overload turns the VatUpdatedBy user id into a name and renders other
 * fields only when they are marked DefaultAttribute. Rows are appended in order, with no sorting
 * or permission filtering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Common;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Managers;
using DrabeLix.Core.ViewModels;
using Cirrious.CrossCore;

namespace DrabeLix.Core.Utils
{
    public class DynamicLocationHelper
    {
        /// <summary>
        /// Row keys used for the fixed Upc, Epc and beacon rows.
        /// </summary>
        public const string UpcPropertyKeyName = "Upc";
        public const string EpcPropertyKeyName = "Epc";
        public const string VatBeaconIDPropertyKeyName = "VatBeaconID";

        public const string EpcTitle = "Epc";
        public const string UpcTitle = "Barcode";
        public const string VatBeaconIDTitle = "BeaconID";

        /// <summary>
        /// Dereferences ApplicationConfiguration, its LocationConfiguration and AssetConfiguration,
        /// and the location, without null checks, so all must be present when a fixed row is shown.
        /// </summary>
        public static void AddPropertiesToValuesList(List<LocationFieldViewModel> valuesList, Location location)
        {
            DynamicLocationConfiguration cfg = ConfigurationManager.Instance.ApplicationConfiguration.
                                                  LocationConfiguration;

            if (cfg.Upc != null && cfg.Upc.VisibleOnMobileDevice)
            {
                string title = cfg.Upc != null ? cfg.Upc.Title : UpcTitle;
                string value = location.Upc;

                AddReadOnlyBox(valuesList, UpcPropertyKeyName, title, value);
            }

            // Epc support for locations is read from the asset configuration's RfidSupport flag,
            // not from the location configuration.
            if (ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.RfidSupport &&
                cfg.Epc != null && cfg.Epc.VisibleOnMobileDevice)
            {
                string title = cfg.Epc != null ? cfg.Epc.Title : EpcTitle;
                string value = location.Epc;

                AddReadOnlyBox(valuesList, EpcPropertyKeyName, title, value);
            }

            if (ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.BeaconDevicesSupport &&
                cfg.VatBeaconID != null && cfg.VatBeaconID.VisibleOnMobileDevice)
            {
                string title = cfg.VatBeaconID != null ? cfg.VatBeaconID.Title : VatBeaconIDTitle;
                string value = location.VatBeaconID;

                AddReadOnlyBox(valuesList, VatBeaconIDPropertyKeyName, title, value);
            }

            AddPropertiesToValuesList(valuesList, location, cfg);
        }

        /// <summary>
        /// Adds nothing when location is null; location.Fields must have at least as many entries
        /// as the configuration, because both are read at the same index.
        /// </summary>
        public static void AddPropertiesToValuesList(List<LocationFieldViewModel> valuesList, Location location, DynamicLocationConfiguration locationConfiguration)
        {
            if (location != null)
            {

                for (int i = 0; i < locationConfiguration.Fields.Count; i++)
                {
                    DynamicFieldConfiguration fieldConfiguration = locationConfiguration.Fields[i];

                    // VatUpdatedBy holds a user id and is shown even without DefaultAttribute;
                    // e.g. "17" is looked up and shows that user's FullName, while a non-numeric
                    // value or an unknown id shows "--N/A--".
                    if (fieldConfiguration.Column == "VatUpdatedBy")
                    {
                        string value = fieldConfiguration.ConvertValueToString(location.Fields[i]);
                        int id;
                        User vatUpdatedBy = null;
                        if (int.TryParse(value, out id))
                        {
                            vatUpdatedBy = new UsersManager().Get(id);
                        }

                        value = vatUpdatedBy != null ? vatUpdatedBy.FullName : "--N/A--";

                        AddReadOnlyBox(valuesList, fieldConfiguration.Column, fieldConfiguration.Title, value);
                    }
                    else if (fieldConfiguration.DefaultAttribute)
                    {
                        switch (fieldConfiguration.Type)
                        {
                            case CompactPropertyType.List:
                                // The options for a list field are loaded by column name each time
                                // the field is rendered, and the stored int is mapped to an option
                                // title.
                                var list = new LocationListFieldsManager().Get(fieldConfiguration.Column);
                                AddReadOnlyComboBoxBox(valuesList, fieldConfiguration.Column, fieldConfiguration.Title, Convert.ToInt32(location.Fields[i]), list);
                                break;
                            case CompactPropertyType.Boolean:
                                // Boolean values are shown as "True" or "False" by bool.ToString.
                                AddReadOnlyBooleanBox(valuesList, fieldConfiguration.Column, fieldConfiguration.Title, Convert.ToBoolean(location.Fields[i]));
                                break;
                            default:
                                AddReadOnlyBox(valuesList, fieldConfiguration.Column, fieldConfiguration.Title, fieldConfiguration.ConvertValueToString(location.Fields[i]));
                                break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// If no option has the stored id, the row shows Resources.NA.
        /// </summary>
        private static void AddReadOnlyComboBoxBox(List<LocationFieldViewModel> valuesList, string key, string title, int value, List<ListFieldItem> list)
        {
            var item = list.FirstOrDefault(i => i.Id == value);
            valuesList.Add(new LocationFieldViewModel(key, title, (item == null) ? Resources.NA : item.Title));
        }


        private static void AddReadOnlyBox(List<LocationFieldViewModel> valuesList, string key, string title, string value)
        {
            valuesList.Add(new LocationFieldViewModel(key, title, value));
        }

        private static void AddReadOnlyBooleanBox(List<LocationFieldViewModel> valuesList, string key, string title, bool value)
        {
            valuesList.Add(new LocationFieldViewModel(key, title, value.ToString()));
        }

    }
}
