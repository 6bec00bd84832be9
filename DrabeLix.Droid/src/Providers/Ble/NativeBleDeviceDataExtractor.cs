/*
 * Turns a scanned BLE device from the Plugin.BLE abstraction into a beacon description with UUID,
 * major, minor and RSSI. GetNativeDevice first tries the manufacturer-specific advertisement data
 * as an iBeacon frame. Only if that yields nothing and the caller allows it does it try the
 * service data as an Eddystone frame. Both parsers swallow every exception and return null for
 * data they do not recognize, so null means the device was not read as a supported beacon.
 */
using System;
using System.Linq;
using Android.Bluetooth;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using CytaNo.Components.Beacon;
using DrabeLix.Common.Entities.Ble;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Devices.Ble;

namespace DrabeLix.Droid.Providers.Ble
{
    public class NativeBleDeviceDataExtractor : INativeBleDeviceDataExtractor
    {
        #region Public methods
        public IBeaconDevice GetNativeDevice(IDevice device, bool includeEddystoneProtocol)
        {
            // Only the first manufacturer-specific record is parsed; a device without one passes
            // null and gets null back.
            var result = ParseRawScanRecord(device, device.Rssi, device?.AdvertisementRecords?.FirstOrDefault(r => r.Type == AdvertisementRecordType.ManufacturerSpecificData)?.Data);
            if (result == null && includeEddystoneProtocol)
            {
                result = ParseEddystoneRecord(device, device.Rssi, device?.AdvertisementRecords?.FirstOrDefault(r => r.Type == AdvertisementRecordType.ServiceData)?.Data);
            }
            return result;
        }
        #endregion

        #region Private methods
        private IBeaconDevice ParseRawScanRecord(IDevice device, int rssi, byte[] advertisedData)
        {
            try
            {
                BluetoothDevice dev = (BluetoothDevice)device.NativeDevice;
                // Data shorter than 25 bytes is rejected before any indexing.
                if (advertisedData == null || advertisedData.Length < 25)
                {
                    return null;
                }

                int startByte = 0;
                bool patternFound = false;
                // Scans offsets 0 to 5 for the two marker bytes, allowing up to five leading bytes
                // before the iBeacon prefix; startByte is left at the offset where they were
                // found.
                while (startByte <= 5)
                {
                    if (((advertisedData[startByte + 2] & 0xff) == 0x02) &&  //Identifies an iBeacon
                         ((advertisedData[startByte + 3] & 0xff) == 0x15))  //Identifies correct data length
                    {
                        patternFound = true;
                        break;
                    }
                    startByte++;
                }

                if (patternFound)
                    {
                        //Convert to proper format detected
                        byte[] uuidBytes = new byte[16];
                        // The UUID follows the two marker bytes: 16 bytes starting at startByte +
                        // 4.
                        Array.Copy(advertisedData, startByte + 4, uuidBytes, 0, 16);
                        string uuid = BleHelper.ByteArrayToUuid(uuidBytes);

                        // Major and minor are big-endian 16-bit values; e.g. bytes 0x01, 0x02 give
                        // 1 * 256 + 2 = 258. A read past the end of the array throws and the catch
                        // returns null.
                        int major = (advertisedData[startByte + 20] & 0xff) * 0x100 + (advertisedData[startByte + 21] & 0xff);
                        int minor = (advertisedData[startByte + 22] & 0xff) * 0x100 + (advertisedData[startByte + 23] & 0xff);

                        // Proximity is fixed at Near and the third argument at 0; only UUID,
                        // major, minor and RSSI come from the scan.
                        var bd = new BeaconDevice((ushort)major, (ushort)minor, 0, rssi, Proximity.Near, uuid);
                        return bd;
                    }
            }
            catch
            {
                return null;
            }
            return null;
        }

        private IBeaconDevice ParseEddystoneRecord(IDevice device, int rssi, byte[] advertisedData)
        {
            try
            {
                // Only service data of exactly 20 bytes is considered, and its first four bytes
                // must equal elements 6 to 9 of EddystoneNamespaceCommand.
                if (advertisedData == null || advertisedData.Length != 20)
                {
                    return null;
                }
                int frameTypeStartByte = 4;
                bool patternFound = advertisedData[0] == Eddystone.EddystoneNamespaceCommand[6] &&
                                    advertisedData[1] == Eddystone.EddystoneNamespaceCommand[7] &&
                                    advertisedData[2] == Eddystone.EddystoneNamespaceCommand[8] &&
                                    advertisedData[3] == Eddystone.EddystoneNamespaceCommand[9];
                string uuidPart = string.Empty;
                if (patternFound)
                {
                    // Bytes 4 to 15 become a 24-character lowercase hex string, only part of an
                    // ID.
                    for (int j = frameTypeStartByte; j <= 15; j++)
                    {
                        uuidPart += $"{advertisedData[j]:X2}".ToLower();
                    }
                    // The full UUID is taken from a cached device whose UUID, lowercased with
                    // hyphens removed, contains that hex string; no match, or a null cache, gives
                    // null.
                    var device1 = BeaconsCache.Instance.Devices?.FirstOrDefault(d => d.UUID.ToLower().Replace("-", string.Empty).Contains(uuidPart));
                    if (device1 == null)
                    {
                        return null;
                    }

                    // Major comes from bytes 16-17 and minor from bytes 18-19, both big-endian.
                    int major = (advertisedData[16] << 8) | (advertisedData[17]);
                    int minor = (advertisedData[18] << 8);
                    minor |= advertisedData[19];
                    var bd = new BeaconDevice((ushort)major, (ushort)minor, 0, rssi, Proximity.Near, device1.UUID)
                    {
                        Connectable = device.AdvertisementRecords?.Any(r => ((int)r.Type) == 0xAA) ?? false
                    };
                    return bd;
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
        #endregion
    }
}
