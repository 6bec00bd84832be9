using System.Linq;
using DrabeLix.Client;
using DrabeLix.Common;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Managers;

namespace DrabeLix.Core.Devices
{
    public static partial class BeaconSensorsHelper
    {
        /// <summary>
        /// Puts the beacon's sensor readings into the asset fields its cached device names, the
        /// same slots AssetsManager.UpdateSensorsValue writes: with the versioned battery-level
        /// capability sensor 1 goes to VatBatteryChargeFromDevice instead of its column. A
        /// changed value marks the asset's fields modified, so the update writes them.
        /// </summary>
        private static void AssignSensorsValueToTheAsset(string beaconId, int? sensor1, int? sensor2, Asset asset)
        {
            var bleDevice = BeaconsCache.Instance.GetBeaconDevice(beaconId);
            if (bleDevice == null)
            {
                return;
            }

            var modified = false;
            var capabilities = AppServiceInfo.Instance.AssetCenterClient?.Capabilities;
            if (capabilities != null && capabilities.Contains(Capabilities.BatteryLevelVesioned))
            {
                modified = asset.VatBatteryChargeFromDevice != sensor1;
                asset.VatBatteryChargeFromDevice = sensor1;
            }
            else
            {
                modified = AssignField(bleDevice.Sensor1ColumnName, sensor1, asset);
            }

            modified |= AssignField(bleDevice.Sensor2ColumnName, sensor2, asset);
            if (modified)
            {
                asset.MarkModification(AssetModificationType.UpdatedFields);
            }
        }

        /// <summary>
        /// True when the beacon's cached device warns on sensor 1 and the reading is above zero
        /// but below the critical value, the same rule AssetsManager applies to stored assets.
        /// </summary>
        public static bool BeaconHasCriticalSensor1Value(BeaconReaderFactory.BeaconTag tag)
        {
            var bleDevice = BeaconsCache.Instance.GetBeaconDevice(tag.ID);
            return bleDevice != null && bleDevice.DispalyWarningForSensor1 && tag.Sensor1 > 0 && tag.Sensor1 < bleDevice.Sensor1CriticalValue;
        }

        private static bool AssignField(string column, int? value, Asset asset)
        {
            var field = string.IsNullOrEmpty(column)
                ? null
                : AssetContext.Instance.AssetConfiguration?.Fields?.FirstOrDefault(f => f.Column == column);
            if (field == null || field.Index < 0 || field.Index >= asset.Fields.Count || Equals(field.Value(asset), value))
            {
                return false;
            }

            return field.AssignValue(asset, value);
        }
    }
}
