/*
 * Creates BeaconReader instances that share the factory's context, each with the caller's
 * background job helper.
 */
using Android.Content;

namespace CytaNo.Components.Beacon.Android
{
	public class BeaconReaderFactory : IBeaconReaderFactory
	{
		private readonly Context context;

		public BeaconReaderFactory(Context context)
		{
			this.context = context;
		}

		public IBeaconReader CreateReader(IBackgroundJobImitator backgroundJobImitator)
		{
			return new BeaconReader(this.context, backgroundJobImitator);
		}
	}
}
