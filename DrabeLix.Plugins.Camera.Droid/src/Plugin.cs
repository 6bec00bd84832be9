/*
 * On load, registers a single Camera as the ICameraController service, running its constructor
 * setup once.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace DrabeLix.Plugins.Camera.Droid
{
    public class Plugin : IMvxPlugin, IMvxServiceProducer<ICameraController>
    {
        public void Load()
        {
            this.RegisterServiceInstance<ICameraController>(new Camera());
        }
    }
}
