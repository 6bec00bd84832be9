/*
 * Holds a client certificate's key, raw bytes and password in get-only properties assigned once by
 * the constructor.
 */
namespace DrabeLix.Plugins.RestSharp.SecurityLocal
{
    public class ClientCertificate
    {
        public ClientCertificate(string key, byte[] data, string password)
        {
            this.Key = key;
            this.Data = data;
            this.Password = password;
        }

        public string Key { get; }

        public byte[] Data { get; }

        public string Password { get; }
    }
}
