/*
 * Client contract that keeps a base URL and creates a request builder for a resource and HTTP
 * method, Post unless given. Credentials can be set with or without a token, and client
 * certificates can be set separately.
 */
using TaskEx = System.Threading.Tasks.Task;
using DrabeLix.Plugins.RestSharp.SecurityLocal;

namespace DrabeLix.Plugins.RestSharp
{
    public interface IRestFulClient
    {
        string BaseUrl { get; set; }

        IRequestBuilder CreateRequest(string resource, MethodEnum method = MethodEnum.Post);

        void SetCredentials(string token, string customer, string username, string password);

        void SetCredentials(string customer, string username, string password);

        void SetCertificates(ClientCertificate[] certificates);
    }
}
