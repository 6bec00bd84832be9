/*
 * A diagram child's Segments, stored as a jagged array of longs.
 */
namespace DrabeLix.Common.Entities.DiagramView
{
    public class Child
    {
        public long[][] Segments { get; set; }
    }
}
