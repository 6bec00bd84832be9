namespace DrabeLix.Common.Entities.Locations
{
    /// <summary>
    /// IDs of locations that stand for no stored location: Root is the ID of Location.RootLocation.
    /// </summary>
    public enum ReservedLocations
    {
        Root = 0
    }
}
