/*
 * Implements IAppServiceInfoProvider by returning AppServiceInfo.Instance, the instance chosen for
 * the current device UID.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using DrabeLix.Plugins.DeviceUID;

namespace DrabeLix.Client
{
    public class AppServiceInfoProvider : IAppServiceInfoProvider, IMvxServiceConsumer<IDeviceUID>
    {
        public AppServiceInfo GetInstance()
        {
            return AppServiceInfo.Instance;
        }
    }
}
