/*
 * Registers AsTagReaderFactory as the IAsTagReaderFactory service when MvvmCross loads the plugin,
 * so later requests for that interface get this Android factory.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace DrabeLix.Plugins.AsTagReader.Droid
{
    public class Plugin : IMvxPlugin, IMvxServiceProducer<IAsTagReaderFactory>
    {
        public void Load()
        {
            this.RegisterServiceType<IAsTagReaderFactory, AsTagReaderFactory>();
        }
    }
}
