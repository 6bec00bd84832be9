namespace DrabeLix.Common.Entities.Enums
{
  /// <summary>
  /// Explicit values from 0 to 4. The same names have different numbers in AssetSelectionStatus.
  /// </summary>
  public enum AssetStatus
  {
    NotFound = 0,
    Found = 1,
    FoundInWrongPlace = 2,
    AssignedToExternalPlacement = 3,
    MovedFromDifferentHigherLevelLocation = 4,
    // The names the core uses for the same values.
    Unchanged = Found,
    Committed = Found,
    Missing = NotFound,
    Unexpected = FoundInWrongPlace,
    Moved = MovedFromDifferentHigherLevelLocation,
  }
}
