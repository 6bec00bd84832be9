/*
 * Converts objects to and from XML text with an XmlSerializer built for the static type T.
 * TryDeserialize wraps Deserialize and reports failure instead of throwing.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace DrabeLix.Common
{
    public static class XmlSerializerHelper
    {
        public static string Serialize<T>(T toSerialize)
        {
            // Uses typeof(T), not the runtime type, so an instance of a derived type passed as T
            // is handled by a serializer built for T.
            var xmlSerializer = new XmlSerializer(typeof(T));
            using (var textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, toSerialize);
                return textWriter.ToString();
            }
        }

        public static T Deserialize<T>(string toDeserialize)
        {
            var xmlSerializer = new XmlSerializer(typeof(T));

            using (var textReader = new StringReader(toDeserialize))
            {
                return (T)xmlSerializer.Deserialize(textReader);
            }
        }

        /// <summary>
        /// Any exception, including one caused by null input, yields false and a null result. On
        /// success, the caller must cast the object result back to T.
        /// </summary>
        public static bool TryDeserialize<T>(string toDeserialize, out object result)
        {
            try
            {
                result = Deserialize<T>(toDeserialize);
                return true;
            }
            catch (Exception)
            {
                result = null;
                return false;
            }
        }
    }
}
