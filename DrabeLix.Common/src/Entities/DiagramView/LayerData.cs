/*
 * JSON-mapped layer entry: the JSON key "ID" is read into LocationId, and the other keys match
 * their property names.
 */
using Newtonsoft.Json;

namespace DrabeLix.Common.Entities.DiagramView
{
    public class LayerData
    {
        [JsonProperty("ID")]
        public int LocationId { get; set; }

        [JsonProperty("Type")]
        public int Type { get; set; }

        [JsonProperty("ShapeType")]
        public ShapeType ShapeType { get; set; }
    }
}
