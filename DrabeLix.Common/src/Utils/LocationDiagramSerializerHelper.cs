using Newtonsoft.Json;
using System.Linq;
using DrabeLix.Common.Entities.DiagramView;
using DrabeLix.Common.Entities.DiagramView.JsonConverters;

namespace DrabeLix.Common.Utils
{
	/// <summary>
	/// Parses diagram JSON into a LocationDiagram holding a flat array of location areas.
	/// TryDeserialize wraps Deserialize and turns any exception into false with a null result. Null
	/// input, a JSON null, or a shape the converters reject all end up in that path.
	/// </summary>
	public static class LocationDiagramSerializerHelper
	{
		public static bool TryDeserialize(string toDeserialize, out LocationDiagram result)
		{
			try
			{
				result = Deserialize(toDeserialize);
				return true;
			}
			catch
			{
				result = null;
				return false;
			}
		}

        public static LocationDiagram Deserialize(string json)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.Converters.Add(DiagramLayoutConverter.Singleton);
            settings.Converters.Add(LayerChildrenConverter.Singleton);
            settings.Converters.Add(GroupChildrenConverter.Singleton);
            // Unknown JSON members are ignored. Date-like strings are kept as strings rather than
            // converted to DateTime.
            settings.MissingMemberHandling = MissingMemberHandling.Ignore;
            settings.DateParseHandling = DateParseHandling.None;

            // The JSON root must be an array of arrays of layouts, read through the three custom
            // converters added above.
            var data = JsonConvert.DeserializeObject<DiagramLayout[][]>(json, settings);
            var locationDiagram = new LocationDiagram();
            // Flattens layers, then groups, then group children. Each group child that is defined
            // produces one LocationArea: its segments, paired with the enclosing group's location
            // ID and shape type. Layouts without a layer, groups without data, and null children
            // are skipped.
            locationDiagram.LocationAreas = (from diagramData in data
                    from layout in diagramData.Where(item => item.Layer != null)
                    from layerChildren in layout.Layer.Children
                    from layerChild in layerChildren.Where(item => item.Group?.Data != null) //Only elements that can be resolved
                    from groupChildren in layerChild.Group.Children
                    from groupChild in groupChildren.Where(item => item?.GroupChild != null) //Only elements where a group child is defined
                    select new LocationArea
                    {
                        LocationId = layerChild.Group.Data.LocationId,
                        ShapeType = layerChild.Group.Data.ShapeType,
                        Segments = groupChild.GroupChild.Segments
                    }).ToArray();
            return locationDiagram;
        }

	}
}
