/*
 * Kinds of request parameter, each naming where its value is placed.
 */
namespace DrabeLix.Plugins.RestSharp
{
    public enum ParameterTypeEnum
    {
        Cookie,
        GetOrPost,
        UrlSegment,
        HttpHeader,
        RequestBody,
    }
}
