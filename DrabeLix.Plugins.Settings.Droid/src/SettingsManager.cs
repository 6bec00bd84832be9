using Android.Content;

namespace DrabeLix.Plugins.Settings.Droid
{
	public partial class SettingsManager : ISettingsManager
	{
	}
}
