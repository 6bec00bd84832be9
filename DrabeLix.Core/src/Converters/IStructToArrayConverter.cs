/*
 * Converts arrays of structs to raw bytes and back, and gives a struct's size.
 */
namespace DrabeLix.Core.Converters
{
    public interface IStructToArrayConverter
    {
        int StructSize<T>() where T: struct;

        byte[] ToByteArray<T>(T[] source) where T: struct;

        T FromByteArray<T>(byte[] source) where T: struct;
    }
}
