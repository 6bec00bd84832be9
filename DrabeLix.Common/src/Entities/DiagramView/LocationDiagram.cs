namespace DrabeLix.Common.Entities.DiagramView
{
    /// <summary>
    /// The areas of a location diagram, one per location shape.
    /// </summary>
    public class LocationDiagram
    {
        public LocationArea[] LocationAreas { get; set; }
    }
}
