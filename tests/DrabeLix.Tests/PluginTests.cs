/*
 * Loads the RestSharp plug-in through a fresh plug-in manager, resolves the client factory it
 * registers, and checks that requests built by its client carry the HTTP verb that matches the
 * MethodEnum passed in.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.Plugins;
using DrabeLix.Plugins.RestSharp;
using Xunit;

namespace DrabeLix.Tests
{
    public class PluginTests : IMvxServiceConsumer<IRestFulClientFactory>
    {
        [Fact]
        public void LoaderRegistersItsDroidHalfAndRequestsKeepTheirVerb()
        {
            MvxServiceRegistry.RegisterInstance<IMvxPluginManager>(new MvxPluginManager());
            PluginLoader.Instance.EnsureLoaded();

            var client = this.GetService<IRestFulClientFactory>().CreateClient();
            // Requests are only built here and never executed, so no server needs to answer at
            // this address.
            client.BaseUrl = "http://127.0.0.1:1/";
            // The wrapper's Request is cast to the RestSharp request so its Method can be read.
            var request = (global::RestSharp.IRestRequest)client.CreateRequest("GetAssets/{id}", MethodEnum.Get).Request;

            Assert.Equal(global::RestSharp.Method.GET, request.Method);
            Assert.Equal(global::RestSharp.Method.POST,
                ((global::RestSharp.IRestRequest)client.CreateRequest("Login", MethodEnum.Post).Request).Method);
        }
    }
}
