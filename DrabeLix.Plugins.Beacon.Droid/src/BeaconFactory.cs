/*
 * Creates Android beacon reader factories bound to the current top activity, and reports whether
 * the device has the Bluetooth LE system feature, checking it once and caching the answer.
 */
using Android.App;
using Android.Content;
using Cirrious.MvvmCross.Droid.Interfaces;
using Cirrious.MvvmCross.ExtensionMethods;
using CytaNo.Components.Beacon;
using CytaNo.Components.Beacon.Android;
using Application = Android.App.Application;

namespace DrabeLix.Plugins.Beacon.Droid
{
    public class BeaconFactory : IBeaconFactory, Cirrious.MvvmCross.Interfaces.ServiceProvider.IMvxServiceConsumer<Cirrious.MvvmCross.Droid.Interfaces.IMvxAndroidCurrentTopActivity>
    {
        /// <summary>
        /// Null means not yet checked; the first read of Supported fills it, and later reads reuse
        /// it.
        /// </summary>
        private bool? supported = null;

        public IBeaconReaderFactory GetFactory()
        {
            // The activity is fetched on each call, so each factory uses whichever activity is on
            // top at that moment.
            var activity = this.GetService<IMvxAndroidCurrentTopActivity>().Activity;
            return new BeaconReaderFactory(activity);
        }

        public bool Supported
        {
            get
            {
                if (!this.supported.HasValue)
                {
                    var activity = this.GetService<IMvxAndroidCurrentTopActivity>().Activity;
                    this.supported = activity.PackageManager.HasSystemFeature("android.hardware.bluetooth_le");
                }
                return this.supported.Value;
            }
        }
    }
}
