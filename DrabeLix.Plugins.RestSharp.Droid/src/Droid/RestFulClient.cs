/*
 * A RestFulClient set up once with credentials and certificates serves as a template.
 * CreateRequest builds a fresh RestFulClient with its own RestSharp client and a JSON request,
 * copying over the template's authenticator, certificates and relogin handler. The returned
 * builder is filled through AddUrlSegment and AddBody and finished with ExecuteAsync. ExecuteAsync
 * hands the deserialized response data to the callback. Only CreateRequest sets Client and
 * Request, so the builder members need the instance it returns, not the template.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using DrabeLix.Plugins.RestSharp.SecurityLocal;
using RestSharp;
using RestSharp.Authenticators;
using RestIRestClient= RestSharp.IRestClient;
using RestIRestRequest = RestSharp.IRestRequest;

namespace DrabeLix.Plugins.RestSharp.Droid
{
    public class RestFulClient : RestClientBase, IRequestBuilder
    {
        /// <summary>
        /// This static cache is keyed by certificate key and shared by every instance. Once a key
        /// is stored, later calls with the same key reuse that certificate and ignore their new
        /// data and password.
        /// </summary>
        private static readonly Dictionary<string, X509Certificate2> CreatedCertificates = new Dictionary<string, X509Certificate2>();

        public object Client { get; private set; }

        public object Request { get; private set; }

        private IAuthenticator Authenticator { get; set; }

        public ClientCertificate[] Certificates { get; set; }

        public override IRequestBuilder CreateRequest(string resource, MethodEnum method = MethodEnum.Post)
        {
            var restFulClient = new RestFulClient
            {
                BaseUrl = BaseUrl
            };

            // Each built request gets its own RestClient, so the authenticator and certificates
            // attached below stay off the template.
            var client = new RestClient(BaseUrl);
            restFulClient.Client = client;

            if (Authenticator != null)
            {
                ((RestIRestClient)restFulClient.Client).Authenticator = Authenticator;
            }

            if (Certificates != null)
            {
                foreach (var c in Certificates)
                {
                    // Goes through AddCertificate, which skips entries with an empty key or no
                    // data.
                    restFulClient.AddCertificate(c.Key, c.Data, c.Password);
                }
            }

            if (ReloginHandler != null)
            {
                restFulClient.ReloginHandler = ReloginHandler;
            }

            var request = new RestRequest(resource, (Method)method);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Accept-Encoding", "gzip,deflate");
            // Sets the content type to JSON before deserialization, so the response is read as
            // JSON whatever content type the server reports.
            request.OnBeforeDeserialization = resp =>
            {
                resp.ContentType = "application/json";
            };

            restFulClient.Request = request;

            return restFulClient;
        }

        public override void SetCredentials(string token, string customer, string username, string password)
        {
            Authenticator = new CustomAuthenticator(token, customer, username, password);
        }

        public override void SetCredentials(string customer, string username, string password)
        {
            Authenticator = new CustomAuthenticator(customer, username, password);
        }

        public override void SetCertificates(ClientCertificate[] certificates)
        {
            Certificates = certificates;
        }

        /// <summary>
        /// A null or empty key is skipped without error, and the same builder is returned for
        /// chaining.
        /// </summary>
        IRequestBuilder IRequestBuilder.AddUrlSegment(string key, string value)
        {
            if (!string.IsNullOrEmpty(key))
            {
                ((RestIRestRequest)Request).AddUrlSegment(key, value);
            }
            return this;
        }

        IRequestBuilder IRequestBuilder.AddBody(object obj)
        {
            // A null body is skipped, which leaves the request without a body.
            if (obj != null)
            {
                ((RestIRestRequest)Request).AddBody(obj);
            }

            return this;
        }

        public IRequestBuilder AddCertificate(string key, byte[] rawData, string password)
        {
            if (rawData != null && rawData.Length > 0 && !string.IsNullOrEmpty(key))
            {
                var client = ((RestIRestClient)Client);
                // Adds to any certificates already on the client, creating the collection on first
                // use, and then assigns it back.
                var collection = client.ClientCertificates ?? new X509Certificate2Collection();

                X509Certificate2 certificate;
                if (!CreatedCertificates.TryGetValue(key, out certificate))
                {
                    if (string.IsNullOrEmpty(password))
                        certificate = new X509Certificate2(rawData);
                    else
                        certificate = new X509Certificate2(rawData, password);

                    CreatedCertificates[key] = certificate;
                }

                collection.Add(certificate);
                client.ClientCertificates = collection;

            }

            return this;
        }

        /// <summary>
        /// Only response.Data reaches the callback; the status and error details of the RestSharp
        /// response are not passed on.
        /// </summary>
        void IRequestBuilder.ExecuteAsync<T>(Action<T> action)
        {
            var restClient = ((RestIRestClient)Client);
            var restRequest = ((RestIRestRequest)Request);

            restClient.ExecuteAsync<T>(restRequest, (response, asyncHandle) =>
            {
                action(response.Data);
            });
        }
    }
}
