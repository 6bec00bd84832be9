/*
 * Answers device-info requests from the core: on each request it fills in the app's label and
 * "Android" as the device type.
 */
namespace DrabeLix.Droid.Utils
{
    using Android.Content;

    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;

    using DrabeLix.Core.Interfaces.DeviceInfo;

    public class DeviceInfoHelper : IMvxServiceConsumer<IDevcieInfoSource>
    {
        public const string DeviceType = "Android";

        private readonly Context applicationContext;

        public DeviceInfoHelper(Context applicationContext)
        {
            this.applicationContext = applicationContext;

            // The subscription lasts for the helper's lifetime; the handler is not removed here.
            this.GetService<IDevcieInfoSource>().GetDeviceInfo += (sender, args) =>
            {
                this.GetDeviceInfo(args);
            };
        }

        private void GetDeviceInfo(DeviceInfoEventArgs args)
        {
            // A request with null args gets nothing filled in.
            if (args != null)
            {
                args.AppCode = this.applicationContext.PackageManager.GetApplicationLabel(this.applicationContext.ApplicationInfo);
                args.DeviceType = DeviceType;
            }
        }
    }
}
