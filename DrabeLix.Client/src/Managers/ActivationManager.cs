/*
 * Wraps the remote activation web service. Each public method builds a request object, posts it to
 * a named operation through the inherited Client, and passes the reply to the caller's callback
 * asynchronously. Activation and access requests are stamped with the device UID, which is read
 * from the registered IDeviceUID service. GetServerAddress differs from the other methods because
 * it rewrites the reply: a missing response or an empty server URL becomes an error result before
 * the callback runs.
 */
using System;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using DrabeLix.Client.Activation;
using DrabeLix.Client.Base;
using DrabeLix.Client.TermsAndConditions;
using DrabeLix.Client.Utils;
using DrabeLix.Plugins.DeviceUID;
using DrabeLix.Plugins.RestSharp;

namespace DrabeLix.Client.Managers
{
    public class ActivationManager: ManagerBase, IMvxServiceConsumer<IDeviceUID>
    {
        public ActivationManager (WebServiceClientParameters clientParameters) : base (clientParameters)
        {
        }

        public override string ServiceName
        {
            get
            {
                return "ActivationService";
            }
        }

        /// <summary>
        /// Not cached, so every read calls GetDeviceUID on the resolved service again.
        /// </summary>
        public String DeviceUID
        {
            get
            {
                return this.GetService<IDeviceUID>().GetDeviceUID();
            }
        }

        /// <summary>
        /// Posts the PIN together with this device's UID and returns at once; result receives the
        /// deserialized ActivationResult later.
        /// </summary>
        public void Activte(string pin, Action<ActivationResult> result)
        {
            var request = new ActivationRequest
            {
                Pin = pin,
                Guid = DeviceUID                
            };

            Client.CreateRequest("Activate", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        /// <summary>
        /// Sends the same PIN and UID pair as Activte plus customer and user names; both calls
        /// report one device only while the UID service returns a stable value.
        /// </summary>
        public void GetAccess(string pin, string customer, string user, Action<AccessResult> result)
        {
            var request = new AccessRequest
            {
                Pin = pin,
                Guid = DeviceUID,
                Customer = customer,
                User = user,
            };

            Client.CreateRequest("GetAccess", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        /// <summary>
        /// This method and the terms-and-conditions calls post the caller-built request unchanged,
        /// so any device UID those requests need must already be set.
        /// </summary>
        public void VerifyDevice(VerifyDeviceRequest request, Action<VerifyDeviceResult> result)
        {
            Client.CreateRequest("VerifyDevice", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        public void GetTermsAndConditions(TermsAndConditionsRequest request, Action<TermsAndConditionsResult> result)
        {
            Client.CreateRequest("GetTermsAndConditions", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        public void AcceptTermsAndConditions(TermsAndConditionsAcceptanceHistoryRequest request, Action<TermsAndConditionsAcceptanceHistoryResult> result)
        {
            Client.CreateRequest("AcceptTermsAndConditions", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        public void GetServerAddress(string customerName, Action<ServerAddressResult> result)
        {
            Client.CreateRequest("GetCertificateAndServerAddress", MethodEnum.Post)
                .AddBody(new ServerAddressRequest()
                    {
                        CustomerName = customerName
                    })
                .ExecuteAsync<ServerAddressResult>(responce =>
                    {
                        ServerAddressResult serverAddressResult;

                        // A null reply is turned into an Error result with a connectivity message,
                        // so the caller never receives null.
                        if (responce != null)
                        {
                            serverAddressResult = responce;

                            // A reply without a server URL is replaced entirely and its other
                            // fields are dropped; for example, ServerUrl "" reaches the caller as
                            // Error with "Invalid customer name.".
                            if (String.IsNullOrEmpty(serverAddressResult.ServerUrl))
                            {
                                serverAddressResult = new ServerAddressResult ()
                                                            {
                                                                Result = AccessResultType.Error,
                                                                Message = "Invalid customer name."
                                                            };
                            }
                        }
                        else
                        {
                            serverAddressResult = new ServerAddressResult ()
                                                        {
                                                            Result = AccessResultType.Error,
                                                            Message = "VAT Server does not respond. Check internet connection."
                                                        };
                        }

                        // A null callback is tolerated; the normalized reply is then discarded.
                        if (result != null)
                        {
                            result (serverAddressResult);
                        }
                    });
        }
    }
}
