/*
 * Plugin entry point for MvvmCross: EnsureLoaded fetches the plugin manager service and asks it to
 * load this loader type, reached through the shared static Instance.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace DrabeLix.Plugins.TagReader
{
    public class PluginLoader : IMvxPluginLoader, IMvxServiceConsumer<IMvxPluginManager>
    {
        public static readonly PluginLoader Instance = new PluginLoader();
        public void EnsureLoaded()
        {
            var manager = this.GetService<IMvxPluginManager>();
            manager.EnsureLoaded<PluginLoader>();
        }
    }
}
