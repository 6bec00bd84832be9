/*
 * Factory contract that creates clients and runs certificate-backed transfers against a server
 * URL. It covers an availability check, reads of database and attachment bytes by offset and
 * length, and an upload of a buffer. Each transfer reports through success and error callbacks
 * rather than a return value.
 */
using System;
using DrabeLix.Plugins.RestSharp.SecurityLocal;

namespace DrabeLix.Plugins.RestSharp
{
    public interface IRestFulClientFactory
    {
        IRestFulClient CreateClient();

        bool ServerAvailable(string serverUrl, ClientCertificate[] certificates);

        void GetDatabaseInBatch(string baseUri, int offset, int length, Action waitHanler,
            ClientCertificate[] certificates, Action<byte[], int> sucess, Action<string> error);

        void GetAttachment(string baseUri, int offset, int length, Action waitHanler,
            ClientCertificate[] certificates, Action<byte[], int> sucess, Action<string> error);

        void UploadDatabaseInBatch(string baseUri, long length, byte[] buffer, ClientCertificate[] certificates,
            Action sucess, Action<string> error);
    }
}
