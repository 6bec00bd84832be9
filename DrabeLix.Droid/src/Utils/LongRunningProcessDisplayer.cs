/*
 * Shows a single progress dialog on the top activity while ILongRunningProcessSource reports a
 * running process, with an optional caption, spinner and cancel button. A start event either
 * updates the dialog already showing or replaces it with a new one; a stop event dismisses it, and
 * a caption event changes its text. The cancel callback in CancelableHandler is fired at most
 * once, either by the button with false or by a timeout with true; both read it and set it to null
 * before invoking. A static lock guards the dialog, the caption state and the timer.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Droid.Interfaces;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using DrabeLix.Common;
using DrabeLix.Common.Log;
using DrabeLix.Core.Interfaces;

namespace DrabeLix.Droid.Utils
{
    public class LongRunningProcessDisplayer : IMvxServiceConsumer<ILongRunningProcessSource>, IMvxServiceConsumer<IMvxAndroidCurrentTopActivity>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(LongRunningProcessDisplayer));

        /// <summary>
        /// Static, so one lock is shared by every instance.
        /// </summary>
        private static readonly object locker = new object();

        private ProgressDialog progress;

        /// <summary>
        /// The caption of the previous start event; a non-blank previous caption is one of the
        /// conditions for reusing the open dialog.
        /// </summary>
        private string prevCaption;

        /// <summary>
        /// Non-null only while a cancel timeout is pending.
        /// </summary>
        private Handler handler;

        public LongRunningProcessDisplayer(Context applicationContext)
        {
            // The three source events are wired to show, hide and retext the dialog.
            ILongRunningProcessSource src = this.GetService<ILongRunningProcessSource>();

            src.ProcessStarted += (sender, args) =>
            {
                ShowLoading(args);
            };
            src.ProcessStoped += (sender, args) =>
            {
                HideLoaing();
            };
            src.UpdateCaption += (sender, args) =>
            {
                UpdateCaption(args);
            };
        }

        /// <summary>
        /// The displayer only ever invokes this with a timeout flag and two nulls.
        /// </summary>
        private Action<bool, Action, Action> CancelableHandler
        {
            get;
            set;
        }

        private void ShowLoading(LongRunningProcessEventArgs args)
        {
            lock (locker)
            {
                // Reuse path. For example, previous caption "Loading", new caption "Saving" and
                // the dialog still showing means the dialog is updated in place. If either caption
                // is blank or no dialog is showing, the code falls through and builds a new one.
                if (!string.IsNullOrWhiteSpace(prevCaption) && !string.IsNullOrWhiteSpace(args.Caption)
                    && progress != null && progress.IsShowing)
                {
                    TextView captionView = progress.FindViewById<TextView>(Resource.Id.progressCaptionTextView);

                    if (captionView != null)
                    {
                        captionView.Text = args.Caption ?? string.Empty;
                        // The caption was checked non-blank above, so it always ends up Visible
                        // here.
                        captionView.Visibility = string.IsNullOrWhiteSpace(args.Caption) ?
                            ViewStates.Invisible : ViewStates.Visible;
                    }

                    Button cancelableButton = progress.FindViewById<Button>(Resource.Id.cancelableButton);

                    if (cancelableButton != null)
                    {
                        cancelableButton.Visibility = args.CancelableHandler == null ?
                            ViewStates.Invisible : ViewStates.Visible;
                    }

                    // The old timer is cleared and the callback replaced, possibly with null, so a
                    // previous process's timeout cannot cancel this one.
                    ClearTimer();
                    CancelableHandler = args.CancelableHandler;

                    if (args.CancelableHandler != null)
                    {
                        if (cancelableButton != null)
                        {
                            cancelableButton.Text = args.CancelableText;
                        }

                        if (args.TimeoutSeconds > 0)
                        {
                            handler = new Handler();
                            // For TimeoutSeconds 30 the callback fires after 30000 ms and passes
                            // true.
                            handler.PostDelayed(() =>
                            {
                                Action<bool, Action, Action> cHandler = CancelableHandler;
                                CancelableHandler = null;

                                cHandler?.Invoke(true, null, null);
                            }, (long)TimeSpan.FromSeconds(args.TimeoutSeconds).TotalMilliseconds);
                        }
                    }

                    prevCaption = args.Caption;
                    return;
                }
            }

            // Set outside the lock, before the old dialog is torn down.
            prevCaption = args.Caption;

            // Dismisses any showing dialog and clears a pending timer before a new dialog is
            // created.
            HideLoaing();

            Activity activity = this.GetService<IMvxAndroidCurrentTopActivity>().Activity;

            lock (locker)
            {
                progress = new ProgressDialog(activity);

                try
                {
                    // The content view is set after Show, so the progressview layout replaces the
                    // default progress UI and the lookups below search it.
                    progress.Show();
                    progress.SetCancelable(false);
                    progress.SetContentView(Resource.Layout.progressview);
                    
                    ProgressBar progressBar = progress?.FindViewById<ProgressBar>(Resource.Id.progress);

                    if (progressBar != null)
                    {
                        // Invisible hides the spinner but keeps its space in the layout.
                        progressBar.Visibility = args.HideSpinner ? ViewStates.Invisible : ViewStates.Visible;
                    }

                    Button cancelableButton = progress.FindViewById<Button>(Resource.Id.cancelableButton);
                    TextView captionView = progress.FindViewById<TextView>(Resource.Id.progressCaptionTextView);

                    if (captionView != null)
                    {
                        captionView.Text = args.Caption ?? string.Empty;
                        // A null or blank caption removes the view from the layout with Gone.
                        captionView.Visibility = string.IsNullOrWhiteSpace(args.Caption) ?
                            ViewStates.Gone : ViewStates.Visible;
                    }

                    // The layout is expected to contain cancelableButton. Invisible keeps its
                    // space when no callback is given.
                    cancelableButton.Visibility = args.CancelableHandler == null ?
                        ViewStates.Invisible : ViewStates.Visible;

                    if (args.CancelableHandler != null)
                    {
                        CancelableHandler = args.CancelableHandler;

                        cancelableButton.Text = args.CancelableText;

                        if (args.TimeoutSeconds > 0)
                        {
                            handler = new Handler();
                            handler.PostDelayed(() =>
                            {
                                Action<bool, Action, Action> cHandler = CancelableHandler;
                                CancelableHandler = null;

                                cHandler?.Invoke(true, null, null);
                            }, (long)TimeSpan.FromSeconds(args.TimeoutSeconds).TotalMilliseconds);
                        }
                    }

                    // Attached only when a dialog is built. The handler reads CancelableHandler at
                    // click time, so it picks up a callback set later by the reuse path.
                    cancelableButton.Click += (s, e) =>
                    {
                        ClearTimer();

                        // The timer is cleared before invoking so the timeout cannot call the
                        // callback a second time.
                        if (cancelableButton.Visibility == ViewStates.Visible)
                        {
                            Action<bool, Action, Action> cHandler = CancelableHandler;
                            CancelableHandler = null;

                            cHandler?.Invoke(false, null, null);
                        }
                    };
                }
                catch (Exception ex)
                {
                   // Failures are logged; progress may then point to a dialog that is not showing,
                   // so the next start builds a new one.
                   Log.Error("Unable to show progress dialog : " + ex.Message, ex);
                }
            }
        }

        private void UpdateCaption(LongRunningProcessWithCaptionEventArgs args)
        {
            // A cheap unlocked check, rechecked under the lock because the dialog can change in
            // between.
            if (progress == null)
            {
                return;
            }

            lock (locker)
            {
                if (progress == null || !progress.IsShowing)
                {
                    return;
                }

                TextView captionView = progress.FindViewById<TextView>(Resource.Id.progressCaptionTextView);

                if (captionView != null)
                {
                    captionView.Text = args.Caption ?? string.Empty;
                    captionView.Visibility = string.IsNullOrWhiteSpace(args.Caption) ?
                        ViewStates.Gone : ViewStates.Visible;
                }
            }
        }

        private void HideLoaing()
        {
            try
            {
                // The timer is cleared first so a pending timeout cannot fire the cancel callback
                // after the process has stopped.
                ClearTimer();

                if (progress == null)
                {
                    return;
                }

                lock (locker)
                {
                    if (progress == null || !progress.IsShowing)
                    {
                        return;
                    }

                    // progress is not set to null. IsShowing is false afterwards, which makes both
                    // the reuse path and UpdateCaption skip this dialog.
                    progress?.Dismiss();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Loading dialog already hidden : " + ex.Message, ex);
            }
        }

        private void ClearTimer()
        {
            lock (locker)
            {
                // Read into a local under the lock; RemoveCallbacksAndMessages(null) drops every
                // pending post on the handler.
                var localHandler = handler;
                if (localHandler != null)
                {
                    localHandler.RemoveCallbacksAndMessages(null);
                    handler = null;
                }
            }
        }
    }
}
