/*
 * Reads and writes Bluetooth LE characteristic values as strings, UUIDs, integers, bytes and
 * structs. Every method first checks that the characteristic is non-null and carries the expected
 * UUID; on a mismatch writes return false and reads return a zero, empty or default value, as they
 * do for an empty read. Values pass through BitConverter, UTF-8, StructHelper or the private hex
 * helpers, so a zero result cannot be told apart from a missing value.
 */
using System;
using System.Text;
using Plugin.BLE.Abstractions.Contracts;
using System.Threading.Tasks;
using DrabeLix.Core.Utils;

namespace DrabeLix.Core.Devices.Ble
{
    public static class BleHelper
    {
        /// <summary>
        /// Needs at least 16 bytes: 32 hex digits are split 8-4-4-4-12, any further bytes are
        /// ignored, and fewer than 16 make Substring throw.
        /// </summary>
        public static string ByteArrayToUuid(byte[] uuidBytes)
        {
            string uuidStr = BytesToHex(uuidBytes);
            return uuidStr.Substring(0, 8) + "-" +
                uuidStr.Substring(8, 4) + "-" +
                uuidStr.Substring(12, 4) + "-" +
                uuidStr.Substring(16, 4) + "-" +
                uuidStr.Substring(20, 12);

        }

        public static async Task<Boolean> WriteString(ICharacteristic characteristic, Guid uuid, string value)
        {
            if (IsThisCharacterisitc(characteristic, uuid))
            {
                byte[] valueBytes = Encoding.UTF8.GetBytes(value);
                return await characteristic.WriteAsync(valueBytes);
            }

            return false;
        }

        public static async Task<Boolean> WriteUuid(ICharacteristic characteristic, Guid uuid, string value)
        {
            if (IsThisCharacterisitc(characteristic, uuid))
            {
                // The value is parsed as hex after dashes are removed, so both hyphenated and
                // plain UUID text are accepted.
                byte[] valueBytes = HexToBytes(value);
                return await characteristic.WriteAsync(valueBytes);
            }

            return false;
        }

        public static async Task<Boolean> WriteShort(ICharacteristic characteristic, Guid uuid, ushort value)
        {
            if (IsThisCharacterisitc(characteristic, uuid))
            {
                // BitConverter writes the two bytes in the platform's byte order
                // (BitConverter.IsLittleEndian).
                byte[] valueBytes = BitConverter.GetBytes(value);
                return await characteristic.WriteAsync(valueBytes);
            }

            return false;
        }

        public static async Task<Boolean> WriteByte(ICharacteristic characteristic, Guid uuid, byte value)
        {
            if (IsThisCharacterisitc(characteristic, uuid))
            {
                byte[] valueBytes = new[] { value };
                return await characteristic.WriteAsync(valueBytes);
            }

            return false;
        }

        public static async Task<string> ReadUuid(ICharacteristic characteristic, Guid uuid)
        {
            if (IsThisCharacterisitc(characteristic, uuid))
            {
                byte[] valueBytes = await characteristic.ReadAsync();
                // Any non-empty read is formatted as a UUID, which still needs 16 bytes to
                // succeed.
                if (valueBytes != null && valueBytes.Length > 0)
                {
                    return ByteArrayToUuid(valueBytes);
                }
            }

            return String.Empty;
        }

        public static async Task<int> ReadInt(ICharacteristic characteristic, Guid uuid)
        {
            if (IsThisCharacterisitc(characteristic, uuid))
            {
                byte[] valueBytes = await characteristic.ReadAsync();
                if (valueBytes != null && valueBytes.Length > 0)
                {
                    // ToInt32 reads the first four bytes in platform byte order; extra bytes are
                    // ignored, and a read of one to three bytes makes it throw.
                    return BitConverter.ToInt32(valueBytes, 0);
                }
            }

            return 0;
        }

        public static async Task<ushort> ReadShort(ICharacteristic characteristic, Guid uuid)
        {
            if (IsThisCharacterisitc(characteristic, uuid))
            {
                byte[] valueBytes = await characteristic.ReadAsync();
                if (valueBytes != null && valueBytes.Length > 0)
                {
                    return BitConverter.ToUInt16(valueBytes, 0);
                }
            }

            return 0;
        }

        public static async Task<byte> ReadByte(ICharacteristic characteristic, Guid uuid)
        {
            if (IsThisCharacterisitc(characteristic, uuid))
            {
                byte[] valueBytes = await characteristic.ReadAsync();
                // Only an exactly one-byte value is accepted; any other length returns 0.
                if (valueBytes != null && valueBytes.Length == 1)
                {
                    return valueBytes[0];
                }
            }

            return 0;
        }

        public static async Task<TStruct> ReadStruct<TStruct>(ICharacteristic characteristic, Guid uuid) where TStruct : struct
        {
            if (IsThisCharacterisitc(characteristic, uuid))
            {
                byte[] valueBytes = await characteristic.ReadAsync();
                // The read must be exactly the struct's size as StructHelper reports it; any other
                // length yields the default struct.
                if (valueBytes != null && valueBytes.Length == StructHelper.Instance.StructSize<TStruct>())
                {
                    return StructHelper.Instance.FromByteArray<TStruct>(valueBytes);
                }
            }

            return default(TStruct);
        }

        public static bool IsThisCharacterisitc(ICharacteristic characteristic, Guid uuid)
        {
            // Guid.ToString gives lowercase hyphenated text, and the string comparison is
            // case-sensitive, so the characteristic's Uuid must be in that same form.
            return characteristic != null && characteristic.Uuid == uuid.ToString();
        }

        private static string BytesToHex(byte[] bytes)
        {
            char[] hexChars = new char[bytes.Length * 2];
            for (int j = 0; j < bytes.Length; j++)
            {
                // Each byte becomes two uppercase digits, high nibble first: 0x3C gives '3' then
                // 'C'.
                int v = bytes[j] & 0xFF;
                hexChars[j * 2] = hexArray[v >> 4];
                hexChars[j * 2 + 1] = hexArray[v & 0x0F];
            }
            return new string(hexChars);
        }

        private static byte[] HexToBytes(string hex)
        {
            // After dashes are removed, an even number of hex digits is expected; an odd count
            // makes the last two-character Substring throw.
            hex = hex.Replace("-", String.Empty);
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }

        /// <summary>
        /// Indexed by a nibble value from 0 to 15 to get its uppercase hex digit.
        /// </summary>
        private static char[] hexArray = "0123456789ABCDEF".ToCharArray();
    }
}
