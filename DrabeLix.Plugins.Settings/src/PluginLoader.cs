using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace DrabeLix.Plugins.Settings
{
    /// <summary>
    /// Loads the platform half (DrabeLix.Plugins.Settings.Droid) through the plug-in manager, which must already be
    /// registered as a service.
    /// </summary>
    public class PluginLoader
        : IMvxPluginLoader
        , IMvxServiceConsumer<IMvxPluginManager>
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            this.GetService<IMvxPluginManager>().EnsureLoaded<PluginLoader>();
        }
    }
}
