/*
 * Setup gives each test a new data folder, the SQLite plugin and initialised app settings. It
 * registers a dispatcher that records navigation requests and runs main-thread actions inline, a
 * long-running-process reporter, and a tracker that does nothing. Tests create view models, using
 * ProvideBag where a view model takes parameters. They check the navigation requests, dialogs,
 * error messages or property change notifications that result. Work that finishes on another
 * thread is awaited with SpinWait.SpinUntil for up to five seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Interfaces.Views;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.Plugins;
using Cirrious.MvvmCross.ViewModels;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Gps;
using DrabeLix.Common.Managers;
using DrabeLix.Core;
using DrabeLix.Core.ApplicationObjects;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Model.AssetEdit;
using DrabeLix.Core.ViewModels;
using DrabeLix.Plugins.BarcodeScanner;
using Xunit;

namespace DrabeLix.Tests
{
    /// <summary>
    /// There is no constructor; tests that need services call Setup themselves. The resource and
    /// list editor tests need none.
    /// </summary>
    public class CoreViewModelTests
    {
        /// <summary>
        /// Acts as both the provider and the dispatcher it hands out. It is internal so other test
        /// classes in the assembly can reuse it.
        /// </summary>
        internal class TestDispatcher : IMvxViewDispatcher, IMvxViewDispatcherProvider
        {
            /// <summary>
            /// Requests are kept in arrival order, which the index-based assertions rely on.
            /// </summary>
            public readonly List<MvxShowViewModelRequest> Requests = new List<MvxShowViewModelRequest>();
            public IMvxViewDispatcher Dispatcher => this;
            public bool RequestNavigate(MvxShowViewModelRequest request) { Requests.Add(request); return true; }
            public bool RequestClose(IMvxViewModel whichViewModel) { return true; }
            /// <summary>
            /// Runs the action on the calling thread before returning, so main-thread updates are
            /// visible to the test straight away.
            /// </summary>
            public bool RequestMainThreadAction(Action action) { action(); return true; }
        }

        /// <summary>
        /// Every call is ignored, so analytics calls from view models have no effect.
        /// </summary>
        private class Tracker : DrabeLix.Plugins.GoogleAnalytics.ITracker
        {
            public void Initialize(object appContext, string trackingId) { }
            public void SessionBegin(string screenName) { }
            public void SessionEnd() { }
            public void ViewStart(object view, string screenName = null) { }
            public void ViewStop(object view) { }
            public void TrackUserSignIn(string customerName, int userId, string userName) { }
            public void TrackEvent(string eventCategory, string eventAction, string eventLabel) { }
        }

        private class Device : DrabeLix.Plugins.DeviceUID.IDeviceUID
        {
            /// <summary>
            /// A fixed identifier for view models that resolve the device UID.
            /// </summary>
            public string GetDeviceUID() { return "core-tests"; }
            public string GetDeviceInfo() { return "test device"; }
        }

        private static TestDispatcher Setup()
        {
            Environment.SetEnvironmentVariable("DRABELIX_DATA", Path.Combine(Path.GetTempPath(), "drabelix-core-" + Guid.NewGuid()));
            MvxServiceRegistry.RegisterInstance<IMvxPluginManager>(new MvxPluginManager());
            Cirrious.MvvmCross.Plugins.Sqlite.PluginLoader.Instance.EnsureLoaded();
            // Settings are initialised before any test saves or reads them through
            // DrabeLixSettingManager.
            new DrabeLixSettingManager().Initialize<DrabeLixSetting>();
            var dispatcher = new TestDispatcher();
            MvxServiceRegistry.RegisterInstance<IMvxViewDispatcherProvider>(dispatcher);
            MvxServiceRegistry.RegisterInstance<ILongRuningProcessReporter>(new LongRuningProcessApplicationObject());
            MvxServiceRegistry.RegisterInstance<DrabeLix.Plugins.GoogleAnalytics.ITracker>(new Tracker());
            return dispatcher;
        }

        [Fact]
        public void ResourcesAreEmbeddedUnderTheNamesTheDesignersRead()
        {
            var assembly = typeof(App).Assembly;
            // The $TAG1 placeholder is replaced by the scanned value in the OCR test below.
            Assert.Equal("OCR tag: $TAG1 <br/>Is this correct?", new ResourceManager("DrabeLix.Core.Resources", assembly).GetString("OcrConfirmIfTagIsCorrect"));
            Assert.Equal("Error while scanning devices", new ResourceManager("DrabeLix.Core.Diagnostic", assembly).GetString("ErrorWhileScanningDevices"));
            Assert.Equal("Log In", GaResources.LogIn);
        }

        [Fact]
        public void StartOpensTermsFirstAndLaterTheSignInTheUserChose()
        {
            var dispatcher = Setup();

            // With no saved customer, the first start navigates to the terms page.
            new StartApplicationObject().Start();
            // Saving a customer with SAML sign-in makes the next start choose the SAML selection
            // page.
            new DrabeLixSettingManager().Save(new DrabeLixSetting { LastCustomer = "ACME", UseSamlLogin = true });
            new StartApplicationObject().Start();

            Assert.Equal(typeof(TermsAndConditionsViewModel), dispatcher.Requests[0].ViewModelType);
            Assert.Equal(typeof(AuthenticationSamlSelectViewModel), dispatcher.Requests[1].ViewModelType);
            // ClearTop removes earlier pages from the back stack.
            Assert.True(dispatcher.Requests[1].ClearTop);
        }

        [Fact]
        public void OcrValueGoesBackOnlyAfterTheUserConfirmsIt()
        {
            Setup();
            var reporter = new ErrorApplicationObject();
            MvxServiceRegistry.RegisterInstance<IErrorReporter>(reporter);
            DialogEventArgs dialog = null;
            reporter.DialogReported += (s, e) => dialog = e;
            ScanResultEventArgs scanned = null;
            OcrPreviewViewModel viewModel;
            // The bag is available only inside the using, so the view model is constructed there
            // to read its handler.
            using (MvxSimpleIoCContainer.Current.ProvideBag(new OcrPreviewViewModel.ViewModelBag { ScanResultHandler = e => scanned = e }))
            {
                viewModel = new OcrPreviewViewModel();
            }

            // Reading a tag only raises the confirmation dialog; the handler is not called yet.
            viewModel.OnTagReadDone("AB12CD");
            Assert.Equal("OCR tag: AB12CD <br/>Is this correct?", dialog.Message);
            Assert.Null(scanned);
            // The first button confirms, and only then does the value reach the handler.
            dialog.FirstButtonClick();

            Assert.Equal("AB12CD", scanned.Barcode);
        }

        [Fact]
        public void MapClusterOpensTheListOfItsAssets()
        {
            var dispatcher = Setup();
            MvxServiceRegistry.RegisterInstance<DrabeLix.Plugins.DeviceUID.IDeviceUID>(new Device());
            Cirrious.MvvmCross.Plugins.ThreadUtils.PluginLoader.Instance.EnsureLoaded();
            AssetsMapViewModel map;
            // The map is created for location 10.
            using (MvxSimpleIoCContainer.Current.ProvideBag(new AssetsMapViewModel.ViewModelBag { LocationId = 10 }))
            {
                map = new AssetsMapViewModel();
            }

            // The second asset has no Upc; its list entry shows "N/A".
            map.DoOpenAssetListViewModel(new List<AssetWithGpsLocation> { new AssetWithGpsLocation { Id = 1001, Upc = "A-1001" }, new AssetWithGpsLocation { Id = 1002 } });
            // Navigation is requested from another thread, so the test polls for it.
            Assert.True(SpinWait.SpinUntil(() => dispatcher.Requests.Count > 0, 5000));
            // The loader builds the view model from the request's parameters.
            var details = (ClusterDetailsViewModel)new MvxViewModelLoader().LoadViewModel(dispatcher.Requests[0]);

            Assert.Equal(new[] { "A-1001", "N/A" }, details.ListViewItems.Select(i => i.Name));
        }

        [Fact]
        public void AnOptionalListLeftEmptyDoesNotBlockSaving()
        {
            // An empty list passes validation only when the field is optional.
            Assert.True(new ListBoxPropertyEditor { IsRequired = false }.Validate().IsValid);
            Assert.False(new ListBoxPropertyEditor { IsRequired = true }.Validate().IsValid);
        }

        [Fact]
        public void EmployeeSearchRefreshesTheShownEmployeesCount()
        {
            Setup();
            MvxServiceRegistry.RegisterInstance<DrabeLix.Plugins.DeviceUID.IDeviceUID>(new Device());
            // A fresh configuration manager replaces the shared one before the view model reads
            // it.
            DrabeLix.Common.Configuration.ConfigurationManager.Instance = new DrabeLix.Common.Configuration.ConfigurationManager();
            Cirrious.MvvmCross.Plugins.ThreadUtils.PluginLoader.Instance.EnsureLoaded();
            var viewModel = new SelectEmployeeViewModel();
            var changed = new List<string>();
            // Notifications can arrive on a background thread, so access to the list is locked.
            viewModel.PropertyChanged += (s, e) => { lock (changed) changed.Add(e.PropertyName); };

            viewModel.DoSearchCommand();

            Assert.True(SpinWait.SpinUntil(() => { lock (changed) return changed.Contains(nameof(SelectEmployeeViewModel.EmployeesCount)); }, 5000));
            // The count is shown as text beginning with "Employees(".
            Assert.StartsWith("Employees(", viewModel.EmployeesCount);
        }

        [Fact]
        public void SamlSignInPageIsBuiltFromTheProviderTemplateAndABadTemplateIsReported()
        {
            Setup();
            var reporter = new ErrorApplicationObject();
            MvxServiceRegistry.RegisterInstance<IErrorReporter>(reporter);
            string error = null;
            reporter.ErrorReported += (s, e) => error = e.Message;
            var viewModel = new AuthenticationSamlSelectViewModel();
            string opened = null;
            // The URL is captured instead of being opened.
            viewModel.ProceedUrl = url => opened = url;

            // The template's {0} takes UrlId and {1} takes ReturnUri, percent-encoded. So ":"
            // becomes %3A, "/" %2F, "?" %3F and "=" %3D.
            viewModel.DoSamlLogin(new CompactSamlOptions { ID = 3, UrlId = "idp7", SignInUrlTemplate = "https://idp.example/sso/{0}?back={1}", ReturnUri = "https://srv.example/done?a=1" });
            Assert.Equal("https://idp.example/sso/idp7?back=https%3A%2F%2Fsrv.example%2Fdone%3Fa%3D1", opened);

            opened = null;
            // A template with a named rather than numbered placeholder cannot be filled. The view
            // model reports an error and opens nothing.
            viewModel.DoSamlLogin(new CompactSamlOptions { ID = 4, SignInUrlTemplate = "https://idp.example/{x}" });
            Assert.Null(opened);
            Assert.Equal("Unable to interpret the SAML identity provider's metadata.", error);
        }
    }
}
