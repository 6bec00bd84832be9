namespace DrabeLix.Common.Entities.DiagramView
{
    public class DiagramLayout
    {
        /// <summary>
        /// Holds the value when the JSON token is an object; DiagramLayoutConverter sets only one
        /// of Layer or LayerName.
        /// </summary>
        public Layer Layer;

        /// <summary>
        /// Holds the value when the JSON token is a string.
        /// </summary>
        public string LayerName;
    }
}
