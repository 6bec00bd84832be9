/*
 * Copies sensor readings decoded from beacon tags onto assets and scan results, and checks the
 * beacon cache for devices flagged to warn about the first sensor. Both asset overloads pass the
 * ID and both sensor values to the four-argument overload and do nothing for null input or
 * non-beacon tags.
 */
using CytaNo.Components.TagReader;
using System.Linq;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Managers;

namespace DrabeLix.Core.Devices
{
    public static partial class BeaconSensorsHelper
    {
        public static void AssignSensorsValueToTheAsset(TagFound tagFound, Asset asset)
        {
            if (tagFound != null && tagFound.IsBeacon && asset != null)
            {
                AssignSensorsValueToTheAsset(tagFound.BeaconID, tagFound.Sensor1, tagFound.Sensor2, asset);
            }
        }

        public static void AssignSensorsValueToTheAsset(ITag tagFound, Asset asset)
        {
            var tag = tagFound as BeaconReaderFactory.BeaconTag;
            if (tag != null && asset != null)
            {
                var beaconTag = tag;
                AssignSensorsValueToTheAsset(beaconTag.ID, beaconTag.Sensor1, beaconTag.Sensor2, asset);
            }
        }

        /// <summary>
        /// Any tag that is not a BeaconTag, null included, clears both sensor values; a null
        /// tagFound is left alone.
        /// </summary>
        public static void AssignSensorsValueToTheTagFound(ITag tag, TagFound tagFound)
        {
            if (tagFound != null)
            {
                tagFound.Sensor1 = (tag is BeaconReaderFactory.BeaconTag) ? (tag as BeaconReaderFactory.BeaconTag).Sensor1 : null;
                tagFound.Sensor2 = (tag is BeaconReaderFactory.BeaconTag) ? (tag as BeaconReaderFactory.BeaconTag).Sensor2 : null;
            }
        }

        /// <summary>
        /// False when the cache holds no device list; otherwise true if any cached device has the
        /// flag set.
        /// </summary>
        public static bool DispalyWarningForSensor1()
        {
            if (DrabeLix.Common.Managers.BeaconsCache.Instance.Devices != null)
            {
                return DrabeLix.Common.Managers.BeaconsCache.Instance.Devices.Any(d => d.DispalyWarningForSensor1);
            }
            return false;
        }
    }
}
