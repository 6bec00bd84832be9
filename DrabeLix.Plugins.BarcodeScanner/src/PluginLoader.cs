/*
 * Gives MvvmCross one shared loader that registers this barcode plugin on demand.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;


namespace DrabeLix.Plugins.BarcodeScanner
{
    public class PluginLoader
        : IMvxPluginLoader
        , IMvxServiceConsumer<IMvxPluginManager>
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            // Gets the plugin manager service, then loads the plugin identified by this loader
            // type.
            this.GetService<IMvxPluginManager>().EnsureLoaded<PluginLoader>();
        }
    }
}
