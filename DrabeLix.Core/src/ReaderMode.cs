/*
 * Lists the reader modes, stored as a byte: reading tags or finding them.
 */
namespace DrabeLix.Core
{
    public enum ReaderMode : byte
    {
        Read = 0,
        Find = 1
    }
}
