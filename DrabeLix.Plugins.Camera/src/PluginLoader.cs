/*
 * A single shared loader asks the MvvmCross plugin manager to load this camera plugin.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace DrabeLix.Plugins.Camera
{
	public class PluginLoader : IMvxPluginLoader, IMvxServiceConsumer<IMvxPluginManager>
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		public void EnsureLoaded()
		{
			// The manager is looked up on each call rather than stored.
			this.GetService<IMvxPluginManager>().EnsureLoaded<PluginLoader>();
		}
	}
}
