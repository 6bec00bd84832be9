/*
 * Registers a single ThreadFactory for IThreadFactory and a single TimerFactory for ITimerFactory
 * when the plugin's Load is called, so both services resolve to these instances.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace Cirrious.MvvmCross.Plugins.ThreadUtils.Droid
{
    public class Plugin
        : IMvxPlugin
        , IMvxServiceProducer<IThreadFactory>
        , IMvxServiceProducer<ITimerFactory>
    {
        public void Load()
        {
            this.RegisterServiceInstance<IThreadFactory>(new ThreadFactory());
            this.RegisterServiceInstance<ITimerFactory>(new TimerFactory());
        }
    }
}
