using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using DrabeLix.Plugins.Battery.Abstraction;

namespace DrabeLix.Plugins.Battery.Droid
{
    /// <summary>
    /// One Battery serves the whole app; it listens to the system's battery broadcasts from load on.
    /// </summary>
    public class Plugin : IMvxPlugin, IMvxServiceProducer<IBattery>
    {
        public void Load()
        {
            this.RegisterServiceInstance<IBattery>(new Battery());
        }
    }
}
