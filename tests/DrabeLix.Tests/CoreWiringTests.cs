using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Interfaces.Views;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.Plugins;
using Cirrious.MvvmCross.ViewModels;
using DrabeLix.Client;
using DrabeLix.Common.Configuration;
using DrabeLix.Core;
using DrabeLix.Core.Synchronization;
using DrabeLix.Core.ViewModels;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace DrabeLix.Tests
{
    /// <summary>
    /// Core (012) as App joins it: the sign-in against the asset server stand-in starts the
    /// connection probe and background synchronisation, and a new App keeps the capabilities.
    /// </summary>
    public class CoreWiringTests : IDisposable
    {
        private const string Server = "http://127.0.0.1:5191";

        private readonly WebApplication server;

        private class Navigations : IMvxViewDispatcher, IMvxViewDispatcherProvider
        {
            public readonly ManualResetEventSlim Main = new ManualResetEventSlim();
            public IMvxViewDispatcher Dispatcher => this;
            public bool RequestNavigate(MvxShowViewModelRequest request) { if (request.ViewModelType == typeof(MainViewModel)) Main.Set(); return true; }
            public bool RequestClose(IMvxViewModel whichViewModel) { return true; }
            public bool RequestMainThreadAction(Action action) { action(); return true; }
        }

        public CoreWiringTests()
        {
            Environment.SetEnvironmentVariable("DRABELIX_DATA", Path.Combine(Path.GetTempPath(), "drabelix-wiring-" + Guid.NewGuid()));
            Environment.SetEnvironmentVariable("DRABELIX_APPHUB_URL", Server);
            MvxServiceRegistry.RegisterInstance<IMvxPluginManager>(new MvxPluginManager());
            server = AssetServer.Program.Build(new[] { "--port", "5191" });
            server.StartAsync().GetAwaiter().GetResult();
            new App();
        }

        public void Dispose()
        {
            server.StopAsync().GetAwaiter().GetResult();
            BackgroundSyncPerformer.Instance.Active = false;
            // The probe is left seeing the server gone, so the next test starts unreachable.
            App.ConfigureConnectionProbe(1);
            Wait(() => !SyncConnectionProbe.Instance.Available);
            SyncConnectionProbe.Instance.Active = false;
        }

        private static void Wait(Func<bool> condition)
        {
            var until = DateTime.UtcNow.AddSeconds(20);
            while (!condition() && DateTime.UtcNow < until)
            {
                Thread.Sleep(100);
            }

            Assert.True(condition());
        }

        private static void SignIn()
        {
            var navigations = new Navigations();
            MvxServiceRegistry.RegisterInstance<IMvxViewDispatcherProvider>(navigations);
            var viewModel = new AuthenticationViewModel { Customer = "DEMO", Login = "admin", Password = "admin" };
            viewModel.DoAuthenticate();
            Assert.True(navigations.Main.Wait(TimeSpan.FromSeconds(20)));
        }

        [Fact]
        public void AfterSignInTheProbeReportsTheServerReachable()
        {
            Assert.False(SyncConnectionProbe.Instance.Available);

            SignIn();

            Assert.True(SyncConnectionProbe.Instance.Active);
            Wait(() => SyncConnectionProbe.Instance.Available);
        }

        [Fact]
        public void ANewAppKeepsTheSignedInCustomersCapabilities()
        {
            SignIn();
            Wait(() => AppServiceInfo.Instance.AssetCenterClient.Capabilities?.Count > 0);

            new App();

            Assert.Contains("DrabeLix.MapSupport.v1.0", AppServiceInfo.Instance.AssetCenterClient.Capabilities);
        }

        [Fact]
        public void BackgroundSyncRunsAtItsConfiguredInterval()
        {
            var runs = new List<DateTime>();
            BackgroundSyncPerformer.Instance.BackgroundSyncCompleted = () => runs.Add(DateTime.UtcNow);
            ConfigurationManager.Instance.ApplicationConfiguration.AutomaticSynchronizationActive = true;
            ConfigurationManager.Instance.ApplicationConfiguration.SynchronizationIntervalInSeconds = 2;
            ConfigurationManager.Instance.Commit();

            SignIn();

            Wait(() => runs.Count >= 2);
            Assert.True(runs[1] - runs[0] >= TimeSpan.FromSeconds(2));
        }
    }
}
