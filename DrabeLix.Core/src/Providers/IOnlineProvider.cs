namespace DrabeLix.Core.Providers
{
    /// <summary>
    /// Marks a provider that works against the server rather than the local database.
    /// </summary>
    public interface IOnlineProvider
    {
    }
}
