/*
 * HTTP verbs a request builder accepts; CreateRequest defaults to Post.
 */
namespace DrabeLix.Plugins.RestSharp
{
    public enum MethodEnum
    {
        Get,
        Post,
        Put,
        Delete,
        Head,
        Options,
        Patch,
    }
}
