/*
 * Loads as an MvvmCross plugin and registers the Android Tracker as the ITracker service.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace DrabeLix.Plugins.GoogleAnalytics.Droid
{
    public class Plugin : IMvxPlugin, IMvxServiceProducer<ITracker>
    {
        public void Load()
        {
            // Once Load has run, a request for ITracker gives back a Tracker.
            this.RegisterServiceType<ITracker, Tracker>();
        }
    }
}
