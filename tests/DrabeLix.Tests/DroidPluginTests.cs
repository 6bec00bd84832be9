/*
 * One test registers a new plugin manager, runs the loader of each plugin, and then resolves every
 * service. Each resolved instance must be the Droid implementation. The class declares a consumer
 * interface per service, which makes the GetService<T> extension available for each. The thread
 * utils loader accounts for two of the services: the thread factory and the timer factory.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.Plugins;
using Cirrious.MvvmCross.Plugins.ThreadUtils;
using DrabeLix.Plugins.AsTagReader;
using DrabeLix.Plugins.Battery.Abstraction;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.Beacon;
using DrabeLix.Plugins.Camera;
using DrabeLix.Plugins.DeviceUID;
using DrabeLix.Plugins.GoogleAnalytics;
using DrabeLix.Plugins.Settings;
using Xunit;

namespace DrabeLix.Tests
{
    /// <summary>
    /// Each interface here enables GetService for one service resolved below.
    /// </summary>
    public class DroidPluginTests
        : IMvxServiceConsumer<ISettingsManager>
        , IMvxServiceConsumer<IDeviceUID>
        , IMvxServiceConsumer<IBattery>
        , IMvxServiceConsumer<IThreadFactory>
        , IMvxServiceConsumer<ITimerFactory>
        , IMvxServiceConsumer<IBarcodeScanner>
        , IMvxServiceConsumer<IAsTagReaderFactory>
        , IMvxServiceConsumer<IBeaconFactory>
        , IMvxServiceConsumer<ICameraController>
        , IMvxServiceConsumer<ITracker>
    {
        [Fact]
        public void LoadersLoadTheirDroidHalves()
        {
            // The manager is registered before any loader runs, because the loaders work through
            // it.
            MvxServiceRegistry.RegisterInstance<IMvxPluginManager>(new MvxPluginManager());

            DrabeLix.Plugins.Settings.PluginLoader.Instance.EnsureLoaded();
            DrabeLix.Plugins.BarcodeScanner.PluginLoader.Instance.EnsureLoaded();
            DrabeLix.Plugins.DeviceUID.PluginLoader.Instance.EnsureLoaded();
            DrabeLix.Plugins.Camera.PluginLoader.Instance.EnsureLoaded();
            DrabeLix.Plugins.AsTagReader.PluginLoader.Instance.EnsureLoaded();
            DrabeLix.Plugins.Beacon.PluginLoader.Instance.EnsureLoaded();
            DrabeLix.Plugins.GoogleAnalytics.PluginLoader.Instance.EnsureLoaded();
            DrabeLix.Plugins.Battery.PluginLoader.Instance.EnsureLoaded();
            // This single loader supplies both the thread factory and the timer factory checked at
            // the end.
            Cirrious.MvvmCross.Plugins.ThreadUtils.PluginLoader.Instance.EnsureLoaded();

            // IsType requires the exact type, not a subclass.
            Assert.IsType<DrabeLix.Plugins.Settings.Droid.SettingsManager>(this.GetService<ISettingsManager>());
            Assert.IsType<DrabeLix.Plugins.BarcodeScanner.Droid.DroidBarcodeScanner>(this.GetService<IBarcodeScanner>());
            Assert.IsType<DrabeLix.Plugins.DeviceUID.Droid.DeviceUID>(this.GetService<IDeviceUID>());
            Assert.IsType<DrabeLix.Plugins.Camera.Droid.Camera>(this.GetService<ICameraController>());
            Assert.IsType<DrabeLix.Plugins.AsTagReader.Droid.AsTagReaderFactory>(this.GetService<IAsTagReaderFactory>());
            Assert.IsType<DrabeLix.Plugins.Beacon.Droid.BeaconFactory>(this.GetService<IBeaconFactory>());
            Assert.IsType<DrabeLix.Plugins.GoogleAnalytics.Droid.Tracker>(this.GetService<ITracker>());
            Assert.IsType<DrabeLix.Plugins.Battery.Droid.Battery>(this.GetService<IBattery>());
            Assert.IsType<Cirrious.MvvmCross.Plugins.ThreadUtils.Droid.ThreadFactory>(this.GetService<IThreadFactory>());
            // Unlike the other expected types, TimerFactory is named without a namespace and
            // resolves through the using directives.
            Assert.IsType<TimerFactory>(this.GetService<ITimerFactory>());
        }
    }
}
