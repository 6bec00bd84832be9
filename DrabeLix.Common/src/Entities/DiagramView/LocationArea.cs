/*
 * Location shape data whose segments are a jagged array of long values.
 */
namespace DrabeLix.Common.Entities.DiagramView
{
    public class LocationArea
    {
        public int LocationId { get; set; }

        public ShapeType ShapeType { get; set; }

        public long[][] Segments { get; set; }
    }
}
