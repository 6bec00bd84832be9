/*
 * Asset selection states with fixed values 0 through 6, so stored numbers stay stable if members
 * are reordered.
 */
namespace DrabeLix.Common.Entities.Enums
{
  public enum AssetSelectionStatus
  {
    NotSelected = 0,
    Selected = 1,
    NotFound = 2,
    FoundInRightPlace = 3,
    FoundInWrongPlace = 4,
    AssignedToExternalPlacement = 5,
    MovedFromDifferentHigherLevelLocation = 6,
  }
}
