/*
 * Checks whether a server answers by passing its URL and client certificates to the registered
 * REST client factory. Any failure is reported as false.
 */
using DrabeLix.Common;
using DrabeLix.Common.Log;
using DrabeLix.Plugins.RestSharp;
using DrabeLix.Plugins.RestSharp.SecurityLocal;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace DrabeLix.Client.Utils
{
	/// <summary>
	/// Utils
	/// </summary>
	public class WebUtil : IMvxServiceConsumer<IRestFulClientFactory>
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof (WebUtil));

		/// <summary>
		/// Check is server available
		/// </summary>
		/// <param name="serverUrl"></param>
		/// <param name="certificates"></param>
		public bool ServerAvailable(string serverUrl, ClientCertificate[] certificates)
		{
			// A null or empty URL returns false without resolving the factory.
			if (string.IsNullOrEmpty(serverUrl))
			{
				return false;
			}

			try
			{
				return this.GetService<IRestFulClientFactory>().ServerAvailable(serverUrl, certificates);
			}
			catch (System.Exception exception)
			{
				// Any exception, including one from resolving the factory, is logged as a warning
				// and not rethrown.
				Log.Warn("Cannot get info about server available.", exception);
				return false;
			}
		}
	}
}
