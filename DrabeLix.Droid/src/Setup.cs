/*
 * MvvmCross binding setup for the Android app: it names the converter holder type, creates the
 * core App, adds custom binding targets for buttons, list views, three-state check boxes and text
 * views, and builds the platform services in InitializeLastChance. That step is guarded by a
 * static lock and flag, so it runs once per process even if Setup is constructed again. A repeat
 * call skips base.InitializeLastChance as well.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

using DrabeLix.Core.Converters;
using DrabeLix.Core.Devices.Ble;
using DrabeLix.Droid.Providers.Ble;
using DrabeLix.Droid.Utils;
using DrabeLix.Plugins.GoogleAnalytics;

namespace DrabeLix.Droid
{
    using Cirrious.MvvmCross.Application;
    using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;

    using Binding;

    using Cirrious.MvvmCross.Binding.Droid.Views;
    using Cirrious.MvvmCross.Binding.Interfaces.Bindings.Target.Construction;
    using Android.OS;
    using Android.Widget;

    using DrabeLix.Core;
    using DrabeLix.Droid.Controls;
    using DrabeLix.Droid.Handlers;
    using DrabeLix.Droid.Utils.Converters;

    public class Setup : Cirrious.MvvmCross.Binding.Droid.MvxBaseAndroidBindingSetup, 
        IMvxServiceConsumer<ITracker>
    {
        #region Static Fields

        /// <summary>
        /// Tracking ID passed to the analytics tracker's Initialize.
        /// </summary>
        public static readonly string TrackingId = @"UA-XXXXXXXX-X";

        private static readonly object ObjLock = new object();

        private static bool isInitialized = false;

        #endregion

        #region Constructors and Destructors

        public Setup(Context applicationContext) : base(applicationContext)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Types whose converters are made available to bindings; here only Converters.
        /// </summary>
        protected override IEnumerable<Type> ValueConverterHolders
        {
            get
            {
                return new[]
                       {
                           typeof(Converters)
                       };
            }
        }


        #endregion

        #region Methods

        protected override void InitializeLastChance()
        {
            lock (ObjLock)
            {
                if (!isInitialized)
                {
                    // The AudioPlayer constructor stores itself in Core.AudioPlayer.Instance, so
                    // this local is not used again.
                    var player = new AudioPlayer(this.ApplicationContext);

                    var errorDisplayer = new ErrorDisplayer(this.ApplicationContext);
                    var longRunningProcessDisplayer = new LongRunningProcessDisplayer(this.ApplicationContext);
                    var deviceInfoHelper = new DeviceInfoHelper(this.ApplicationContext);

                    var backgroundTaskManager = new BackgroundJobImitator();
                    backgroundTaskManager.Initialize(this.ApplicationContext);

                    var attachmentHandler = new UploadAttachmentHandler(this.ApplicationContext);

                    InventoryProcessDisplayer.Setup();

                    this.RegisterServiceInstance<IStructToArrayConverter>(new StructToArrayConverter());

                    this.RegisterServiceInstance<INativeBleDeviceDataExtractor>(new NativeBleDeviceDataExtractor());

                    // The tracker comes from the service registry, so an ITracker must already be
                    // registered; its session begins on Home before the base initialization runs.
                    var tracker = this.GetService<ITracker>();
                    tracker.Initialize(this.ApplicationContext, TrackingId);
                    tracker.SessionBegin("Home");
                    base.InitializeLastChance();

                    // Set only after every step above has completed; if one throws, the flag stays
                    // false and a later call retries the whole block.
                    isInitialized = true;
                }
            }
        }

        protected override MvxApplication CreateApp()
        {
            return new App();
        }

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            // Base factories go in first; the registrations below add targets for Button.Enabled,
            // list SelectedItem, ThreeStateCheckBox.State and TextView.Style.
            base.FillTargetFactories(registry);

            // This will allow you to bind your Button.Enabled property to a property "Enabled" from your source
            registry.RegisterFactory(new MvxCustomBindingFactory<Button>("Enabled", button => new EnabledButtonBinding(button)));

            registry.RegisterFactory(new MvxCustomBindingFactory<MvxBindableListView>("SelectedItem", adapterView => new MvxAdapterViewSelectedItemTargetBinding(adapterView)));

            // State is bound through MvxThreeStateCheckBoxTargetBinging as a plain property target
            // on ThreeStateCheckBox.
            registry.RegisterFactory(new MvxSimplePropertyInfoTargetBindingFactory(typeof(MvxThreeStateCheckBoxTargetBinging), typeof(ThreeStateCheckBox), "State"));

            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("Style", textView => new StyleTextViewBinding(textView)));
        }

        #endregion
    }
}
