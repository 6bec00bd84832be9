/*
 * Registers this plugin with the MvvmCross plugin manager and defines the abstract client base and
 * an exception type. Callers reach the loader through the shared static Instance, and EnsureLoaded
 * fetches the plugin manager service and asks it to load this loader. RestClientBase holds BaseUrl
 * and two settable callbacks itself, while request creation, credentials and certificates are left
 * to subclasses.
 */
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Plugins;
using System;
using Cirrious.MvvmCross.ExtensionMethods;

namespace DrabeLix.Plugins.RestSharp
{
    public class PluginLoader
        : IMvxPluginLoader, IMvxServiceConsumer<IMvxPluginManager>
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            var manager = this.GetService<IMvxPluginManager>();
            manager.EnsureLoaded<PluginLoader>();
        }
    }


    public abstract class RestClientBase : IRestFulClient
    {
        /// <summary>
        /// A constant, so subclasses and callers share one spelling of the token name.
        /// </summary>
        public const string AuthenticationTokenName = "AuthToken";
        public abstract DrabeLix.Plugins.RestSharp.IRequestBuilder CreateRequest(string resource, 
            MethodEnum method = MethodEnum.Post);

        /// <summary>
        /// Both handlers are plain settable callbacks, and nothing in this base class invokes them.
        /// </summary>
        public Action ReloginHandler { get; set; }

        public Action HandshakeHandler { get; set; }

        public string BaseUrl { get; set; }

        public abstract void SetCredentials(string token, string customer, string username, string password);

        public abstract void SetCredentials(string customer, string username, string password);

        public abstract void SetCertificates(DrabeLix.Plugins.RestSharp.SecurityLocal.ClientCertificate[] certificates);
    }

    /// <summary>
    /// Offers the three usual exception constructors and adds no state of its own.
    /// </summary>
    public class SnapshotNotFoundException : Exception
    {
        public SnapshotNotFoundException()
        {
        }

        public SnapshotNotFoundException(string message) : base(message)
        {
        }

        public SnapshotNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
