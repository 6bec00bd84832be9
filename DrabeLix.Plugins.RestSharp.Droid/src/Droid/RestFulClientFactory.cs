/*
 * Creates RestFulClient instances and performs raw HttpWebRequest transfers: a server reachability
 * probe, two byte downloads and one byte upload. Every request comes from GetWebRequest, which
 * attaches the caller's client certificates. The transfer methods retry in a loop for as long as a
 * SocketException occurs, and call the success callback only after an attempt completes. Other
 * exceptions leave the method and reach the caller.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using RestSharp;
using DrabeLix.Plugins.RestSharp.SecurityLocal;

namespace DrabeLix.Plugins.RestSharp.Droid
{
    public class RestFulClientFactory : IRestFulClientFactory
    {
        public IRestFulClient CreateClient()
        {
            return new RestFulClient();
        }

        /// <summary>
        /// Returns true on a 200 response, and also on a WebException whose message contains the
        /// 500 text, because that server still answered. Any other WebException or status gives
        /// false, and other exception types propagate. The timeout is 12000 ms, which is 12
        /// seconds.
        /// </summary>
        public bool ServerAvailable(string serverUrl, ClientCertificate[] certificates)
        {
            try
            {
                var webRequest = GetWebRequest(serverUrl, certificates);
                webRequest.Timeout = 12000;
                using (var resp = (System.Net.HttpWebResponse)webRequest.GetResponse())
                {
                    if (resp.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        return true;
                    }
                }
            }
            catch (System.Net.WebException ex)
            {
                if (ex.Message.Contains("(500) Internal Server Error"))
                    return true;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Calls waitHanler before each attempt and retries without limit on SocketException. A
        /// SnapshotNotFoundException or WebException stops the loop and leaves the method.
        /// </summary>
        public void GetDatabaseInBatch(string baseUri, int offset, int length, Action waitHanler, ClientCertificate[] certificates, Action<byte[], int> sucess, Action<string> error)
        {
            var success = false;
            byte[] fileContent = new byte[] { };
            int responseLength = 0;
            do
            {
                waitHanler?.Invoke();

                try
                {
                    // Reset on each attempt so a retry after a partial read does not add to the
                    // earlier count.
                    responseLength = 0;
                    using (var response = GetWebRequest(baseUri, certificates).GetResponse())
                    {
                        // A header equal to "False" means the server has no snapshot. A missing
                        // header returns null and the download goes ahead.
                        if (response.Headers.Get("SnapshotStatus") == bool.FalseString)
                        {
                            throw new SnapshotNotFoundException("Database not found on the server. Please restart the synchronization.");
                        }

                        using (var stream = new MemoryStream())
                        {
                            using (var responseStream = response.GetResponseStream())
                            {
                                byte[] buffer = new byte[4096];
                                int bytesRead = 0;
                                while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) != 0)
                                {
                                    responseLength += bytesRead;
                                    stream.Write(buffer, 0, bytesRead);
                                }
                            }
                            stream.Flush();

                            // GetBuffer returns the whole internal buffer, which can be longer
                            // than the data; 5000 bytes read can leave an 8192-byte buffer. The
                            // callback must therefore take responseLength as the count of valid
                            // bytes.
                            fileContent = stream.GetBuffer();
                        }
                    }


                    success = true;
                }
                catch (SocketException)
                {
                    success = false;
                }
            } while (!success);

            sucess?.Invoke(fileContent, responseLength);
        }

        /// <summary>
        /// Works the same way as GetDatabaseInBatch but without the snapshot header check.
        /// </summary>
        public void GetAttachment(string baseUri, int offset, int length, Action waitHanler, ClientCertificate[] certificates, Action<byte[], int> sucess, Action<string> error)
        {
            var success = false;

            byte[] fileContent = new byte[] { };
            var responseLength = 0;
            do
            {
                waitHanler?.Invoke();

                try
                {
                    responseLength = 0;

                    using (var response = GetWebRequest(baseUri, certificates).GetResponse())
                    {
                        using (var stream = new MemoryStream())
                        {
                            using (var responseStream = response.GetResponseStream())
                            {
                                byte[] buffer = new byte[4096];
                                int bytesRead = 0;
                                while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) != 0)
                                {
                                    responseLength += bytesRead;
                                    stream.Write(buffer, 0, bytesRead);
                                }
                            }
                            stream.Flush();

                            fileContent = stream.GetBuffer();
                        }
                    }

                    success = true;
                }
                catch (SocketException)
                {
                    success = false;
                }
            } while (!success);

            sucess?.Invoke(fileContent, responseLength);
        }

        /// <summary>
        /// Sends the first length bytes of buffer as a POST body. Because of the int cast, length
        /// must fit in an int and not exceed buffer.Length. After a SocketException the whole body
        /// is sent again.
        /// </summary>
        public void UploadDatabaseInBatch(string baseUri, long length, byte[] buffer, ClientCertificate[] certificates, Action sucess, Action<string> error)
        {
            var success = false;
            do
            {
                try
                {
                    var webRequest = GetWebRequest(baseUri, certificates);
                    webRequest.ContentType = "binary/octet-stream";
                    webRequest.Method = "POST";
                    webRequest.KeepAlive = false;
                    webRequest.ContentLength = length;
                    using (var stream = webRequest.GetRequestStream())
                    {
                        stream.Write(buffer, 0, (int)length);
                    }

                    // The response stream is opened and disposed without being read; the call only
                    // waits for the server to answer.
                    using (var response = webRequest.GetResponse())
                    {
                        using (var stream = response.GetResponseStream())
                        {
                            using (var reader = new StreamReader(stream))
                            {
                            }
                        }
                    }

                    success = true;
                }
                catch (SocketException)
                {
                    success = false;
                }
            } while (!success);

            sucess?.Invoke();
        }

        /// <summary>
        /// Builds a new request and, when certificates are given, new X509Certificate2 objects from
        /// their raw data on each call. Nothing is cached here, and an empty password selects the
        /// constructor that takes no password.
        /// </summary>
        private System.Net.HttpWebRequest GetWebRequest(string serverUrl, ClientCertificate[] certificates)
        {
            var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(serverUrl);
            if (certificates != null && certificates.Length > 0)
            {
                var certificateCollection = new X509Certificate2Collection();
                for (int i = 0; i < certificates.Length; i++)
                {
                    var c = certificates[i];

                    X509Certificate2 certificate;
                    if (string.IsNullOrEmpty(c.Password))
                        certificate = new X509Certificate2(c.Data);
                    else
                        certificate = new X509Certificate2(c.Data, c.Password);

                    certificateCollection.Add(certificate);
                }

                request.ClientCertificates = certificateCollection;
            }
            return request;
        }
    }
}
