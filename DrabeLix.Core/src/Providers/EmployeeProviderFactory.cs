namespace DrabeLix.Core.Providers
{
    using DrabeLix.Common.Providers;

    /// <summary>
    /// The employee provider factory.
    /// </summary>
    public static class EmployeeProviderFactory
    {
        /// <summary>
        /// The get find employee provider.
        /// </summary>
        /// <returns>
        /// The <see cref="IFindEmployeeProvider"/>.
        /// </returns>
        public static IFindEmployeeProvider GetFindEmployeeProvider()
        {
            // A new provider is made on every call, with no online or offline choice.
            return new FindEmployeeProvider();
        }
    }
}
