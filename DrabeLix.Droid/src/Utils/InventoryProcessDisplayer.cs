/*
 * Shows a modal progress dialog for an offline inventory and keeps its counters in step with the
 * view model's statistics. Setup registers an instance without a view model as the shared Creator,
 * and GetInstance makes one displayer per view model; only those can show anything. ShowLoading
 * subscribes to statistic changes and builds the dialog on the main thread. Each change posts an
 * update of the bar and three labels. HideLoading unsubscribes, clears the control references and
 * dismisses the dialog. The static lock is shared by every instance around creating and dismissing
 * dialogs.
 */
namespace DrabeLix.Droid.Utils
{
    using System;

    using Android.App;

    using Cirrious.MvvmCross.Droid.Interfaces;
    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;

    using DrabeLix.Common;
    using DrabeLix.Common.Log;
    using DrabeLix.Common.Utils;
    using DrabeLix.Core.Providers;
    using DrabeLix.Core.ViewModels;

    using Activity = Android.App.Activity;
    using Button = Android.Widget.Button;
    using Dialog = Android.App.Dialog;
    using ProgressBar = Android.Widget.ProgressBar;
    using TextView = Android.Widget.TextView;
    using ViewStates = Android.Views.ViewStates;

    public class InventoryProcessDisplayer : InventoryProcessDisplayerProvider, IMvxServiceConsumer<IMvxAndroidCurrentTopActivity>
    {
        /// <summary>
        /// Null for the Creator instance, which makes its ShowLoading and HideLoading do nothing.
        /// </summary>
        private readonly OfflineInventoryViewModel offlineInventoryViewModel;

        private ProgressDialog progress;

        /// <summary>
        /// These references are set when the dialog is built and cleared by HideLoading. Updates
        /// skip any that are null.
        /// </summary>
        private ProgressBar expectedAssetsProgressBar;
        private TextView expectedAssetsPercentage;
        private TextView expectedAssetsTotal;
        private TextView unexpectedAssetsTotal;

        private static readonly ILog Log = LogManager.GetLogger(typeof(LongRunningProcessDisplayer));

        private static readonly object Locker = new object();

        private InventoryProcessDisplayer()
        {
        }

        private InventoryProcessDisplayer(OfflineInventoryViewModel viewModel)
        {
            this.offlineInventoryViewModel = viewModel;
        }

        public static void Setup()
        {
            Creator = new InventoryProcessDisplayer();
        }

        /// <summary>
        /// Acts as a factory: the Creator returns a new displayer bound to the given view model.
        /// </summary>
        public override InventoryProcessDisplayerProvider GetInstance(OfflineInventoryViewModel viewModel)
        {
            return new InventoryProcessDisplayer(viewModel);
        }

        public override void ShowLoading(object view, string cancelText, Action cancelHandler)
        {
            // Any previous dialog is dismissed first so that two do not stack.
            this.HideLoading();

            if (this.offlineInventoryViewModel != null)
            {
                // Removing before adding keeps a single subscription when ShowLoading runs more
                // than once.
                this.offlineInventoryViewModel.InventoryStatisticChanged -= this.OnInventoryStatisticChanged;
                this.offlineInventoryViewModel.InventoryStatisticChanged += this.OnInventoryStatisticChanged;

                this.offlineInventoryViewModel.InvokeOnMainThread(
                    () =>
                    {
                        // The dialog attaches to whichever activity is on top when the main thread
                        // runs this.
                        var currentActivity = this.GetService<IMvxAndroidCurrentTopActivity>().Activity;

                        lock (Locker)
                        {
                            this.progress = new ProgressDialog(currentActivity);

                            try
                            {
                                // SetContentView follows Show, so the custom template replaces the
                                // content the progress dialog builds when it first shows.
                                this.progress.Show();

                                this.progress.SetCancelable(false);
                                this.progress.SetContentView(Resource.Layout.ExpectedAssetsManagerProgressTemplate);

                                this.expectedAssetsProgressBar = this.progress.FindViewById<ProgressBar>(Resource.Id.inventoryProgress);
                                this.expectedAssetsPercentage = this.progress.FindViewById<TextView>(Resource.Id.inventoryProgressPercentage);
                                this.expectedAssetsTotal = this.progress.FindViewById<TextView>(Resource.Id.inventoryProgressTotal);
                                this.unexpectedAssetsTotal = this.progress.FindViewById<TextView>(Resource.Id.outOfScopeTotal);

                                var button = this.progress.FindViewById<Button>(Resource.Id.progressDialogButton);

                                // With no handler the button is hidden. Otherwise it shows
                                // cancelText and invokes the handler on each click.
                                if (cancelHandler == null)
                                {
                                    button.Visibility = ViewStates.Gone;
                                }
                                else
                                {
                                    var localCancelHandler = cancelHandler;

                                    button.Text = cancelText;
                                    button.Click += (s, e) =>
                                    {
                                        if (localCancelHandler != null)
                                        {
                                            localCancelHandler();
                                        }
                                    };
                                }

                                // An initial refresh fills the controls with the current
                                // statistics before any change event arrives.
                                this.OnInventoryStatisticChanged(null, null);
                            }
                            catch (Exception ex)
                            {
                                Log.Error("Unable to show progress dialog : " + ex.Message, ex);
                            }
                        }
                    });
            }
        }

        public override void HideLoading()
        {
            if (this.offlineInventoryViewModel != null)
            {
                // Unsubscribing first, before the main-thread work below, stops new updates from
                // being posted while the clearing waits.
                this.offlineInventoryViewModel.InventoryStatisticChanged -= this.OnInventoryStatisticChanged;

                this.offlineInventoryViewModel.InvokeOnMainThread(
                    () =>
                    {
                        // Clearing the references makes updates already queued on the main thread
                        // skip their controls.
                        this.expectedAssetsProgressBar = null;
                        this.expectedAssetsPercentage = null;
                        this.expectedAssetsTotal = null;
                        this.unexpectedAssetsTotal = null;

                        try
                        {
                            if (this.progress != null)
                            {
                                lock (Locker)
                                {
                                    // Checked again under the lock, and only a dialog that is
                                    // showing is dismissed.
                                    if (this.progress != null && this.progress.IsShowing)
                                    {
                                        this.progress.Dismiss();
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Loading dialog already hidden : " + ex.Message, ex);
                        }
                    });
            }
        }

        /// <summary>
        /// Runs on whatever thread raised the event, or directly with nulls from ShowLoading. The
        /// UI work is posted to the main thread.
        /// </summary>
        private void OnInventoryStatisticChanged(object sender, EventArgs e)
        {
            var viewModel = this.offlineInventoryViewModel;
            var statistc = viewModel?.AssetsCountStatistic;

            if (statistc != null)
            {
                viewModel.InvokeOnMainThread(
                    () =>
                    {
                        // Each field is read once into a local, so its null check and its use see
                        // the same control.
                        var progressBar = this.expectedAssetsProgressBar;
                        var percentage = this.expectedAssetsPercentage;
                        var total = this.expectedAssetsTotal;
                        var unexpected = this.unexpectedAssetsTotal;

                        if (progressBar != null)
                        {
                            // Max is the expected count and Progress the read count, so the bar
                            // needs no percentage.
                            progressBar.Max = statistc.Expected;
                            progressBar.Progress = statistc.Read;
                        }

                        if (percentage != null)
                        {
                            var value = 0;

                            if (statistc.Expected > 0)
                            {
                                // For Read 37 and Expected 120: 37 / 120 × 100 ≈ 30.8, and the
                                // cast truncates it to 30, shown as "30%". With Expected 0 the
                                // value stays 0.
                                value = (int)((float)statistc.Read / statistc.Expected * 100f);
                            }

                            percentage.Text = $"{value}%";
                        }

                        if (total != null)
                        {
                            // With the same numbers this shows "37/120".
                            total.Text = $"{statistc.Read}/{statistc.Expected}";
                        }

                        if (unexpected != null)
                        {
                            // The out-of-scope label sums the unsynced and unexpected counts, so 2
                            // and 5 show "7".
                            unexpected.Text = $"{statistc.UnSynced + statistc.Unexpected}";
                        }
                    });
            }
        }
    }
}
