/*
 * Singleton that forwards struct size and byte-array conversions to the IStructToArrayConverter
 * service, resolving it on each call.
 */
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using DrabeLix.Core.Converters;

using Cirrious.MvvmCross.ExtensionMethods;

namespace DrabeLix.Core.Utils
{
	public sealed class StructHelper : IMvxServiceConsumer<IStructToArrayConverter>
	{
		public static readonly StructHelper Instance = new StructHelper();

		private StructHelper()
		{
		}

		public int StructSize<T>() where T : struct
		{
			return this.GetService<IStructToArrayConverter>().StructSize<T>();
		}

		public byte[] ToByteArray<T>(T source) where T : struct
		{
			// The converter takes an array, so the single value is wrapped in a one-element array.
			var srcArr = new[] {source};
			return this.GetService<IStructToArrayConverter>().ToByteArray(srcArr);
		}

		public T FromByteArray<T>(byte[] source) where T : struct
		{
			return this.GetService<IStructToArrayConverter>().FromByteArray<T>(source);
		}
	}
}
