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
    UsedByLocationOrEmployee = 3,
    // The names the core uses for the same values.
    Undefined = Unknown,
    Committed = AssociatedToAsset,
    UnknownAsset = NotAssociated,
    // A status only the core names.
    TagNotRead = 4,
  }
}
