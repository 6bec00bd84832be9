/*
 * Reads and writes a DiagramLayout for Newtonsoft.Json as either a bare JSON string or a JSON
 * object. A string fills LayerName, an object is deserialized into Layer, and writing emits
 * whichever of the two is set. The converter keeps no state, so the static Singleton can be
 * shared.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace DrabeLix.Common.Entities.DiagramView.JsonConverters
{
    // ReSharper disable once UnusedMember.Global
    public class DiagramLayoutConverter : JsonConverter
    {
        public static readonly DiagramLayoutConverter Singleton = new DiagramLayoutConverter();

        public override bool CanConvert(Type t)
        {
            return t == typeof(DiagramLayout) || t == typeof(DiagramLayout);
        }

        // ReSharper disable once UnusedMethodReturnValue.Local
        public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
        {
            // String and Date tokens both become LayerName, since the reader may report a
            // date-like string as a Date token; for example, "Floor1" gives LayerName "Floor1".
            // Null, number, array and all other tokens throw.
            switch (reader.TokenType)
            {
                case JsonToken.String:
                case JsonToken.Date:
                    var stringValue = serializer.Deserialize<string>(reader);
                    return new DiagramLayout { LayerName = stringValue };

                case JsonToken.StartObject:
                    var objectValue = serializer.Deserialize<Layer>(reader);
                    return new DiagramLayout { Layer = objectValue };
            }
            throw new Exception("Cannot unmarshal type DiagramData");
        }

        public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
        {
            var value = (DiagramLayout)untypedValue;
            // LayerName is checked first, so when both are set only the name is written; when
            // neither is set the call throws.
            if (value.LayerName != null)
            {
                serializer.Serialize(writer, value.LayerName);
                return;
            }
            if (value.Layer != null)
            {
                serializer.Serialize(writer, value.Layer);
                return;
            }
            throw new Exception("Cannot marshal type DiagramData");
        }
    }
}
