/*
 * Reads and writes a LayerChildren for Newtonsoft.Json as either a bare JSON string or a JSON
 * object. A string fills Name, an object is deserialized into Group, and writing emits whichever
 * one is set. The converter has no fields, so the static Singleton can be shared.
 */
using System;
using Newtonsoft.Json;

namespace DrabeLix.Common.Entities.DiagramView.JsonConverters
{
    public class LayerChildrenConverter : JsonConverter
    {
        public static readonly LayerChildrenConverter Singleton = new LayerChildrenConverter();

        public override bool CanConvert(Type t)
        {
            return t == typeof(LayerChildren);
        }

        // ReSharper disable once UnusedMethodReturnValue.Local
        public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
        {
            // String and Date tokens both become Name, since the reader may report a date-like
            // string as a Date token; for example, "Room" gives Name "Room". Null, number, array
            // and other tokens throw.
            switch (reader.TokenType)
            {
                case JsonToken.String:
                case JsonToken.Date:
                    {
                        var stringValue = serializer.Deserialize<string>(reader);
                        return new LayerChildren { Name = stringValue };
                    }
                case JsonToken.StartObject:
                    {
                        var objectValue = serializer.Deserialize<Group>(reader);
                        return new LayerChildren { Group = objectValue };
                    }
            }
            throw new Exception("Cannot unmarshal type LayerChildren");
        }

        public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
        {
            var value = (LayerChildren)untypedValue;
            // Name is checked first, so a Group set alongside it is not written; with neither set,
            // the call throws.
            if (value.Name != null)
            {
                serializer.Serialize(writer, value.Name);
                return;
            }
            if (value.Group != null)
            {
                serializer.Serialize(writer, value.Group);
                return;
            }
            throw new Exception("Cannot marshal type LayerChildren");
        }
    }
}
