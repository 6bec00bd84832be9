namespace DrabeLix.Client
{
    /// <summary>
    /// Specify the interface for AppServiceInfo provider.
    /// </summary>
    public interface IAppServiceInfoProvider
    {
        /// <summary>
        /// Gets instance.
        /// </summary>
        /// <returns>Gets instance of AppServiceInfo</returns>
        AppServiceInfo GetInstance();
    }
}
