/*
 * Creates Reader instances bound to the application context given at construction; each
 * CreateReader call returns a new, unconnected reader.
 */
using CytaNo.Components.TagReader;
using Android.Content;

namespace TagReader.Cynenia1128.Android
{
    public class ReaderFactory: IReaderFactory
    {
        private Context applicationContext;

        public ReaderFactory(Context applicationContext)
        {
            this.applicationContext = applicationContext;
        }

        public IReader CreateReader()
        {
            return new Reader(applicationContext);
        }
    }
}
