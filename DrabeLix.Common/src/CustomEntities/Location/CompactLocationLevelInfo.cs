/*
 * Plain pair of a location level number and its display title.
 */
namespace DrabeLix.Common.CustomEntities.Location
{
    public class CompactLocationLevelInfo
    {
        public int Level { get; set; }
      
        public string Title { get; set; }
    }
}
