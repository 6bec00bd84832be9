/*
 * Registers RestFulClientFactory as the IRestFulClientFactory service when the plugin loads, so
 * callers can resolve the factory from the service provider.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace DrabeLix.Plugins.RestSharp.Droid
{
    public class Plugin : IMvxPlugin, IMvxServiceProducer<IRestFulClientFactory>
    {
        public void Load()
        {
            this.RegisterServiceType<IRestFulClientFactory, RestFulClientFactory>();
        }
    }
}
