/*
 * On load, registers DroidBarcodeScanner as the type that fulfils IBarcodeScanner requests in the
 * service registry.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace DrabeLix.Plugins.BarcodeScanner.Droid
{
    public class Plugin : IMvxPlugin, IMvxServiceProducer<IBarcodeScanner>
    {
        public void Load()
        {
            this.RegisterServiceType<IBarcodeScanner, DroidBarcodeScanner>();
        }
    }
}
