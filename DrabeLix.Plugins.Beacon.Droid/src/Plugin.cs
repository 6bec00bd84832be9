/*
 * When the plugin loads, it registers BeaconFactory with MvvmCross as the service that resolves
 * IBeaconFactory.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using CytaNo.Components.Beacon.Android;

namespace DrabeLix.Plugins.Beacon.Droid
{
    public class Plugin : Cirrious.MvvmCross.Interfaces.Plugins.IMvxPlugin
    , Cirrious.MvvmCross.Interfaces.ServiceProvider.IMvxServiceProducer<IBeaconFactory>
    {
        public void Load()
        {
            this.RegisterServiceType<IBeaconFactory, BeaconFactory>();
        }
    }
}
