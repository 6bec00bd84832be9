/*
 * Reads and writes a GroupChildren for Newtonsoft.Json as either a bare JSON string or a JSON
 * object. A string fills Name, an object is deserialized into a Child stored in GroupChild, and
 * writing emits whichever one is set. The converter has no fields, so the static Singleton can be
 * shared.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace DrabeLix.Common.Entities.DiagramView.JsonConverters
{
    public class GroupChildrenConverter : JsonConverter
    {
        public static readonly GroupChildrenConverter Singleton = new GroupChildrenConverter();

        public override bool CanConvert(Type t)
        {
            return t == typeof(GroupChildren);
        }

        // ReSharper disable once UnusedMethodReturnValue.Local
        public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
        {
            // String and Date tokens both become Name, since the reader may report a date-like
            // string as a Date token; for example, "Desk" gives Name "Desk". Null, number, array
            // and all other tokens throw.
            switch (reader.TokenType)
            {
                case JsonToken.String:
                case JsonToken.Date:
                    {
                        var stringValue = serializer.Deserialize<string>(reader);
                        return new GroupChildren { Name = stringValue };
                    }
                case JsonToken.StartObject:
                    {
                        var objectValue = serializer.Deserialize<Child>(reader);
                        return new GroupChildren { GroupChild = objectValue };
                    }
            }
            throw new Exception("Cannot unmarshal type GroupChildren");
        }

        public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
        {
            var value = (GroupChildren)untypedValue;
            // Name wins when both are set, so a GroupChild is then dropped from the output; with
            // neither set, the call throws.
            if (value.Name != null)
            {
                serializer.Serialize(writer, value.Name);
                return;
            }

            if (value.GroupChild != null)
            {
                serializer.Serialize(writer, value.GroupChild);
                return;
            }
            throw new Exception("Cannot marshal type GroupChildren");
        }
    }
}
