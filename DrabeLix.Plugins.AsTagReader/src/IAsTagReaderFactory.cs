/*
 * Gives access to a reader factory, reports whether it is supported, and builds default find and
 * read parameters from the supplied settings.
 */
using CytaNo.Components.TagReader;

namespace DrabeLix.Plugins.AsTagReader
{
    public interface IAsTagReaderFactory
    {
        IReaderFactory GetFactory();

        bool Supported { get; }

        FindParameters GetDefaultFindParameters(FindParameters findParameters, IAsReaderSettings settings);

        ReadParameters GetDefaultReadParameters(bool upc, bool epc, IAsReaderSettings settings);
    }
}
