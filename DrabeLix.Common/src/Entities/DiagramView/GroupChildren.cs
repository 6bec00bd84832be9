namespace DrabeLix.Common.Entities.DiagramView
{
    public class GroupChildren
    {
        /// <summary>
        /// Holds the value when the JSON token is an object; GroupChildrenConverter sets only one
        /// of GroupChild or Name.
        /// </summary>
        public Child GroupChild;

        /// <summary>
        /// Holds the value when the JSON token is a string.
        /// </summary>
        public string Name;
    }
}
