/*
 * Adds authentication headers to RestSharp requests. When a token is set, each request carries an
 * AuthToken header. It also carries a Basic Authorization header once the shared activity window
 * has run out. Without a token only the Basic header is added. Every Authenticate call pushes the
 * window five minutes into the future.
 */
using System;
using System.Linq;
using System.Text;
using RestSharp;
using RestSharp.Authenticators;

namespace DrabeLix.Plugins.RestSharp.SecurityLocal
{
    public class CustomAuthenticator : IAuthenticator
    {
        private readonly string _token;
        private readonly string _customer;
        private readonly string _username;
        private readonly string _password;
        private const double ActivityIntervalMin = 5;

        /// <summary>
        /// This field is static, so the window is shared by every instance. Its default is
        /// DateTime.MinValue, so the first call in token mode counts as expired.
        /// </summary>
        public static DateTime LastActivity;

        public CustomAuthenticator(string token, string customer, string username, string password)
        {
            _token = token;
            _customer = customer;
            _password = password;
            _username = username;
        }

        public CustomAuthenticator(string customer, string username, string password)
        {
            _token = string.Empty;
            _customer = customer;
            _password = password;
            _username = username;
        }

        public string Token => _token;

        public void Authenticate(IRestClient client, IRestRequest request)
        {
            if (!string.IsNullOrEmpty(_token))
            {
                AddTokenAuthenticationHeader(request);
                if (IsLoginExpired()) AddBasicAuthenticationHeader(request);
            }
            else
            {
                AddBasicAuthenticationHeader(request);
            }

            UpdateActivity();
        }

        private void AddTokenAuthenticationHeader(IRestRequest request)
        {
            // The header is added only if the request has no AuthToken parameter, with the name
            // compared ignoring case.
            if (!request.Parameters.Any(p => p.Name.Equals("AuthToken", StringComparison.OrdinalIgnoreCase)))
            {
                var authorization = Convert.ToBase64String(Encoding.UTF8.GetBytes(_token));
                request.AddParameter("AuthToken", authorization, ParameterType.HttpHeader);
            }
        }

        private void AddBasicAuthenticationHeader(IRestRequest request)
        {
            if (!request.Parameters.Any(p => p.Name.Equals("Authorization", StringComparison.OrdinalIgnoreCase)))
            {
                // When the customer is empty, only a trace is written and no Authorization header
                // is added.
                if (string.IsNullOrEmpty(_customer))
                {
                    Cirrious.MvvmCross.Platform.Diagnostics.MvxTrace.Trace("!!!!!! CustomAuthenticator: Customer should be present at this place.");
                    return;
                }

                // Customer "abc", user "u" and password "p" are encoded as the UTF-8 bytes of
                // "ABC:u:p" in Base64.
                var authorization = Convert.ToBase64String(Encoding.UTF8.GetBytes($"{_customer.ToUpper()}:{_username}:{_password}"));
                string basicAuthorization = $"Basic {authorization}";
                request.AddParameter("Authorization", basicAuthorization, ParameterType.HttpHeader);
            }
        }

        private bool IsLoginExpired()
        {
            // The login counts as expired when more than five minutes have passed since the last
            // Authenticate call.
            return LastActivity < DateTime.Now;
        }

        private void UpdateActivity()
        {
            LastActivity= DateTime.Now.AddMinutes(ActivityIntervalMin);
        }
    }
}
