/*
 * Holds either a group or a name; reading through LayerChildrenConverter sets one of them.
 */
using Newtonsoft.Json;

namespace DrabeLix.Common.Entities.DiagramView
{
    // ReSharper disable once InconsistentNaming
    public class LayerChildren
    {
        public Group Group;

        public string Name;
    }
}
