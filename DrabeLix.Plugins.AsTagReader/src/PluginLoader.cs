/*
 * Loads this plugin through MvvmCross: EnsureLoaded resolves the plugin manager and asks it to
 * load PluginLoader.
 */
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.ExtensionMethods;

namespace DrabeLix.Plugins.AsTagReader
{
    public class PluginLoader : IMvxPluginLoader, IMvxServiceConsumer<IMvxPluginManager>
    {
        /// <summary>
        /// Shared static instance, created on first use of the class.
        /// </summary>
        public static readonly PluginLoader Instance = new PluginLoader();
        public void EnsureLoaded()
        {
            // Resolved through the MvvmCross service-consumer extension method.
            var manager = this.GetService<IMvxPluginManager>();
            manager.EnsureLoaded<PluginLoader>();
        }

    }
}
