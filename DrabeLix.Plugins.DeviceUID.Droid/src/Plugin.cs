/*
 * On load, registers one DeviceUID instance with MvvmCross as the IDeviceUID service.
 */
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.ExtensionMethods;

namespace DrabeLix.Plugins.DeviceUID.Droid
{
	public class Plugin : IMvxPlugin, IMvxServiceProducer<IDeviceUID>
	{
        public void Load()
        {
            this.RegisterServiceInstance<IDeviceUID>(new DeviceUID());
        }
	}
}
