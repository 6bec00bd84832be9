namespace DrabeLix.Common.Entities
{
  /// <summary>
  /// Explicit values from 0 to 3. Unknown is the default.
  /// </summary>
  public enum TagStatus
  {
    Unknown = 0,
    AssociatedToAsset = 1,
    NotAssociated = 2,
    UsedByLocationOrEmployee = 3
  }
}
