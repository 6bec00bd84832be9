/*
 * A diagram layer, holding its children as a jagged LayerChildren array.
 */
namespace DrabeLix.Common.Entities.DiagramView
{
    public class Layer
    {
        public LayerChildren[][] Children { get; set; }
    }
}
