/*
 * Registers SettingsManager as the implementation of ISettingsManager when MvvmCross loads this
 * plugin and calls Load.
 */
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.ExtensionMethods;

namespace DrabeLix.Plugins.Settings.Droid
{
	public class Plugin : IMvxPlugin, IMvxServiceProducer<ISettingsManager>
	{
		public void Load()
		{
			this.RegisterServiceType<ISettingsManager, SettingsManager>();
		}
	}
}
