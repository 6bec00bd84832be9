/*
 * Exposes one fixed byte sequence as a static array; its elements stay writable.
 */
namespace DrabeLix.Common.Entities.Ble
{
    public class Eddystone
    {
        public static readonly byte[] EddystoneNamespaceCommand = {
            0x03,0x03,0xAA,0xFE,0x15,0x16,0xAA,0xFE,0x00,0x14,0xAD,0xA3,0x22,0x24,0x23,0x16,0x05,0xef,0x58,0x77
        };
    }
}
