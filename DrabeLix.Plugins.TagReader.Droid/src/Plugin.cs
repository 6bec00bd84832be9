/*
 * Registers TagReaderFactory as the ITagReaderFactory service when MvvmCross loads the plugin, so
 * consumers resolve this Android implementation.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace DrabeLix.Plugins.TagReader.Droid
{
    public class Plugin : IMvxPlugin, IMvxServiceProducer<ITagReaderFactory>
    {
        public void Load()
        {
            this.RegisterServiceType<ITagReaderFactory, TagReaderFactory>();
        }
    }
}
