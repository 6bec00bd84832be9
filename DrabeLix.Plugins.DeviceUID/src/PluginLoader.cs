/*
 * Exposes one shared loader instance whose EnsureLoaded hands this plugin, identified by its
 * loader type, to the MvvmCross plugin manager service.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace DrabeLix.Plugins.DeviceUID
{
    public class PluginLoader : IMvxPluginLoader, IMvxServiceConsumer<IMvxPluginManager>
    {
        public static readonly PluginLoader Instance = new PluginLoader();
        public void EnsureLoaded()
        {
            this.GetService<IMvxPluginManager>().EnsureLoaded<PluginLoader>();
        }
    }
}
