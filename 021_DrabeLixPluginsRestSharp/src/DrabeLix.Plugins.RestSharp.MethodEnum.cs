namespace DrabeLix.Plugins.RestSharp
{
    /// <summary>
    /// HTTP verbs a request can use; CreateRequest defaults to POST.
    /// </summary>
    public enum MethodEnum
    {
        GET,
        POST,
        PUT,
        DELETE,
        HEAD,
        OPTIONS,
        PATCH,
    }
}
