/*
 * Supplies a device identifier and a descriptive device string on Android, computing each on first
 * request and caching it in static fields shared by every instance.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Telephony;
using Android.Views;
using Android.Widget;

namespace DrabeLix.Plugins.DeviceUID.Droid
{
	public class DeviceUID : IDeviceUID
	{
        static string deviceUID = null;
        static string deviceInfo = null;

        public string GetDeviceUID()
        {
            if (!string.IsNullOrEmpty(deviceUID))
                return deviceUID;

            var telephonyService = (TelephonyManager)Application.Context.GetSystemService(Android.Content.Context.TelephonyService);

            // Falls back to the build serial when the telephony service is missing or reports a
            // blank ID; an empty result is not cached, so the lookup repeats on the next call.
            deviceUID = string.IsNullOrWhiteSpace(telephonyService?.DeviceId)
                         ? Build.Serial
                         : telephonyService.DeviceId;
            return deviceUID;
        }

        public string GetDeviceInfo()
        {
            if (!string.IsNullOrEmpty(deviceInfo))
                return deviceInfo;

            // Flags 0 asks for no extra package details, since only VersionName is used.
            var pInfo = Application.Context.PackageManager.GetPackageInfo(Application.Context.PackageName, 0);

            // For example "[Maker-Model].[Android-v9].[DrabeLix-v1.2]".
            deviceInfo = string.Format("[{0}-{1}].[Android-v{2}].[DrabeLix-v{3}]", 
                                       Build.Manufacturer, Build.Model, Build.VERSION.Release, pInfo.VersionName);
            return deviceInfo;
        }
	}
}
