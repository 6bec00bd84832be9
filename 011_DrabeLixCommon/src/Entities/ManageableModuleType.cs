namespace DrabeLix.Common.Entities
{
  /// <summary>
  /// A single fixed identifier, 28.
  /// </summary>
  public enum ManageableModuleType
  {
    DrabeLixApplication = 28,
  }
}
