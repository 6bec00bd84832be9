/*
 * Keeps the built-in client certificates in a static list and looks them up by key, either as the
 * first match or as an array. Both lookups trim the key and treat the reserved key "All" as a
 * request for the whole list. Any other key is matched case-insensitively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Plugins.RestSharp.SecurityLocal;

namespace DrabeLix.Client.Seccurity
{
    public class Certificates
    {
        public const string AllCertificatesKey = "All";

        private static readonly byte[] RadiantCertificateData = new byte[] { /* CLIENT_CERTIFICATE_PFX_BYTES */ };

        /// <summary>
        /// Built once when the type initializes and holds a single entry keyed "GM"; if two entries
        /// shared a key, Get would return the earlier one.
        /// </summary>
        private static readonly List<ClientCertificate> CertificatesCollection = new List<ClientCertificate>
        {
            new ClientCertificate ("GM", RadiantCertificateData, "CERTIFICATE_PASSWORD")
        };

        public static ClientCertificate Get(String key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            var trimmedKey = key.Trim ();
            // This comparison is case-sensitive, so "all" falls through to ordinary key matching
            // instead.
            if (trimmedKey == AllCertificatesKey)
            {
                // With "All", Get yields only the first certificate, currently "GM", or null if
                // the list is empty.
                return CertificatesCollection.FirstOrDefault ();
            }

            return CertificatesCollection.FirstOrDefault(cert=>cert.Key.Equals(trimmedKey,StringComparison.OrdinalIgnoreCase));
        }

        public static ClientCertificate[] GetCollection(String key)
        {
            ClientCertificate[] collection = null;

            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            var trimmedKey = key.Trim ();
            if (trimmedKey == AllCertificatesKey)
            {
                collection = CertificatesCollection.ToArray ();

                // Empty results come back as null, never as a zero-length array, so callers must
                // null-check.
                if (collection.Length > 0)
                {
                    return collection;
                }

                return null;
            }

            collection = CertificatesCollection.Where (cert => cert.Key.Equals (trimmedKey, StringComparison.OrdinalIgnoreCase)).ToArray();

            if (collection.Length > 0)
            {
                return collection;
            }

            return null;
        }
    }
}
