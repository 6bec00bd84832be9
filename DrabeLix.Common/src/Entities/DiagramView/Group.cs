/*
 * A diagram group: its LayerData and a jagged GroupChildren array.
 */
namespace DrabeLix.Common.Entities.DiagramView
{
    public class Group
    {
        public LayerData Data { get; set; }
        public GroupChildren[][] Children { get; set; }
    }
}
