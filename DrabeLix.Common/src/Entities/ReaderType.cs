namespace DrabeLix.Common.Entities
{
  /// <summary>
  /// None is 0, the default value.
  /// </summary>
  public enum ReaderType
  {
    None = 0,
    AsReader = 1,
    CYNENIAReader = 2,
    // The names the core uses for the same values.
    Unknown = None,
    Asreader = AsReader,
    Cynenia = CYNENIAReader,
  }
}
