/*
 * Lists the actions to take once a view has loaded: none, or finding a beacon.
 */
namespace DrabeLix.Core.ViewModels.Enums
{
    public enum ViewLoadedActionType
    {
        None = 0,
        FindBeacon = 1
    }
}
