/*
 * Fluent request contract: URL segment and body calls return the builder for chaining, and
 * ExecuteAsync delivers a T to a callback.
 */
namespace DrabeLix.Plugins.RestSharp
{
    using System;

    public interface IRequestBuilder
    {
        object Client { get; }

        object Request { get; }

        IRequestBuilder AddUrlSegment(string key, string value);

        IRequestBuilder AddBody(object obj);

        void ExecuteAsync<T>(Action<T> action)
            where T : new();
    }
}
