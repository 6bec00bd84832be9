using System;
using System.Runtime.InteropServices;
using DrabeLix.Core.Converters;

namespace DrabeLix.Droid.Utils.Converters
{
    /// <summary>
    /// Converter class from struct to array
    /// </summary>
    public class StructToArrayConverter : IStructToArrayConverter
    {
        #region Public methods

        /// <summary>
        /// Structs to byte array size.
        /// </summary>
        /// <typeparam name="T">Struct type</typeparam>
        /// <returns>Byte array</returns>
        public int StructSize<T>()
            where T : struct
        {
            return Marshal.SizeOf(typeof (T));
        }

        /// <summary>
        /// Converts to byte array.
        /// </summary>
        /// <typeparam name="T">Struct type</typeparam>
        /// <param name="source">The source.</param>
        /// <returns>Byte array</returns>
        public byte[] ToByteArray<T>(T[] source)
            where T : struct
        {
            // The array is pinned so the GC cannot move it while its raw memory is copied.
            var handle = GCHandle.Alloc(source, GCHandleType.Pinned);
            try
            {
                var pointer = handle.AddrOfPinnedObject();
                // For example, 4 structs of 12 bytes each give a 48-byte array.
                var destination = new byte[source.Length*Marshal.SizeOf(typeof (T))];
                Marshal.Copy(pointer, destination, 0, destination.Length);
                return destination;
            }
            finally
            {
                // The handle is freed in finally, so a failed copy cannot leave the array pinned.
                if (handle.IsAllocated)
                {
                    handle.Free();
                }
            }
        }

        /// <summary>
        /// Converts from byte array.
        /// </summary>
        /// <typeparam name="T">Struct type</typeparam>
        /// <param name="source">The source.</param>
        /// <returns>Struct</returns>
        public T FromByteArray<T>(byte[] source)
            where T : struct
        {
            var destination = new T[1];

            var handle = GCHandle.Alloc(destination, GCHandleType.Pinned);
            try
            {
                var pointer = handle.AddrOfPinnedObject();
                // At most one struct's size is copied; extra bytes are ignored and a short source
                // leaves the remaining fields zero.
                Marshal.Copy(source, 0, pointer, Math.Min(source.Length, Marshal.SizeOf(typeof (T))));
                return destination[0];
            }
            finally
            {
                if (handle.IsAllocated)
                {
                    handle.Free();
                }
            }
        }

        #endregion
    }
}
