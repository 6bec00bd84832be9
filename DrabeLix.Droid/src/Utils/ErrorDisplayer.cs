/*
 * Turns the error, dialog, text-input, info and action-sheet events raised by the IErrorSource
 * service into Android alerts, toasts and choice lists. Everything except toasts is shown on the
 * activity that MvvmCross reports as currently on top. The constructor subscribes to all five
 * events, so every report reaching the source is displayed. Error alerts share the alertDialog and
 * handler fields with HideError and StopTimer. Showing an error first hides the previous one, and
 * a pending auto-hide is cancelled when the error is closed or touched. A static lock guards both
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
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
    public class ErrorDisplayer : IMvxServiceConsumer<IErrorSource>, IMvxServiceConsumer<IMvxAndroidCurrentTopActivity>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ErrorDisplayer));

        /// <summary>
        /// Static, so one lock covers the handler and alertDialog fields of every instance.
        /// </summary>
        private static readonly object Locker = new object();

        /// <summary>
        /// Used only by ShowInfo for toasts; every other display resolves the top activity at call
        /// time instead.
        /// </summary>
        private readonly Context applicationContext;

        /// <summary>
        /// Non-null only while an auto-hide for a timed error is pending; StopTimer cancels its
        /// posts and sets it back to null.
        /// </summary>
        private Handler handler;
        /// <summary>
        /// The error alert last shown by ShowError, or null. HideError dismisses and disposes it,
        /// and the OK handlers set it to null when the user closes it. Dialogs from ShowDialog and
        /// the other methods are not kept here.
        /// </summary>
        private AlertDialog alertDialog;

        public ErrorDisplayer(Context applicationContext)
        {
            this.applicationContext = applicationContext;

            // Resolved from the MvvmCross service registry; each event below is forwarded to the
            // matching Show method with its arguments unpacked.
            IErrorSource source = this.GetService<IErrorSource>();

            source.ErrorReported += (sender, args) =>
            {
                ShowError(args.Message, args.OnOkButtonClick, args.Timeout);
            };
            source.DialogReported += (sender, args) =>
            {
                ShowDialog(args.Message, args.FirstButtonClick, args.FirstButtonText, args.MiddleButtonClick, args.MiddleButtonText, args.LastButtonClick, args.LastButtonText);
            };
            source.DialogWithTextInputReported += (sender, args) =>
            {
                ShowDialogWithTextInput(args.Message, args.Text, args.FirstButtonClick, args.FirstButtonText, args.LastButtonClick, args.LastButtonText);
            };
            source.InfoReported += (sender, args) =>
            {
                ShowInfo(args.Message, args.PostEvent);
            };
            source.ActionSheetReported += (sender, args) =>
            {
                ShowActionSheet(args.Title, args.Actions);
            };
        }

        /// <summary>
        /// Standalone alert for a caller-supplied context. It is not stored in alertDialog, so
        /// HideError never closes it; a null action just closes the dialog.
        /// </summary>
        public static void Show(Context context, string message, Action action)
        {
            using (var alert = new AlertDialog.Builder(context))
            {
                alert.SetCancelable(false);
                alert.SetMessage(message);
                alert.SetTitle(string.Empty);
                alert.SetPositiveButton("OK", (sender, e) =>
                {
                    action?.Invoke();
                });
                alert.Show();
            }
        }

        /// <summary>
        /// A timeout of 0 picks the plain builder alert. Any other value picks the custom dialog,
        /// which arms an auto-hide only when the timeout is positive. For example, timeout 5 gives
        /// a custom dialog hidden after 5000 ms, and timeout -1 gives a custom dialog with no
        /// timer.
        /// </summary>
        private void ShowError(string message, Action onOkButtonClick, int timeout)
        {
            Activity activity = this.GetService<IMvxAndroidCurrentTopActivity>().Activity;

            if (timeout == 0)
            {
                ShowError(activity, message, onOkButtonClick);
            }
            else
            {
                ShowError(activity, message, onOkButtonClick, timeout);
            }
        }

        /**
        * ShowError the error that caused problems.
        */
        private void ShowError(Activity activity, string message, Action onOkButtonClick)
        {
            try
            {
                // Hiding first keeps at most one tracked error alert on screen; the old one is
                // dismissed and disposed.
                HideError();

                using (var alert = new AlertDialog.Builder(activity))
                {
                    alert.SetCancelable(false);
                    alert.SetMessage(message);
                    alert.SetTitle(string.Empty);
                    alert.SetPositiveButton("OK", (sender, e) =>
                    {
                        // Cleared before the callback so a later HideError does not try to dismiss
                        // the dialog that is already closing.
                        alertDialog = null;
                        onOkButtonClick?.Invoke();
                    });
                    // Show returns the created dialog, which is stored so HideError can close it.
                    alertDialog = alert.Show();
                }
            }
            catch (Exception ex)
            {
                // Any failure to build or show the alert is logged and swallowed, so the event
                // source is never told the error was not displayed.
                Log.Error(ex);
            }
        }

        /**
        * ShowError the error that caused problems.
        */
        private void ShowError(Activity activity, string message, Action onOkButtonClick, int timeout)
        {
            try
            {
                HideError();

                // CustomAlertDialog passes every touch dispatched to it to this lambda. Any touch
                // on the dialog therefore cancels the auto-hide, and the alert then stays until OK
                // is pressed.
                alertDialog = new CustomAlertDialog(activity, null, (s, e) => 
                {
                    StopTimer();
                });

                alertDialog.SetMessage(message);
                alertDialog.SetTitle(string.Empty);
                alertDialog.SetButton("Ok", (s, args) =>
                {
                    alertDialog = null;
                    StopTimer();

                    onOkButtonClick?.Invoke();
                });
                alertDialog.Show();

                // Zero never reaches here and negative values skip the timer, so only a positive
                // timeout auto-hides.
                if (timeout > 0)
                {
                    lock (Locker)
                    {
                        // A Handler created with no arguments binds to the calling thread's
                        // looper, so HideError later runs on that same thread.
                        handler = new Handler();
                        // Seconds are converted to milliseconds, so 3 becomes 3000. When the timer
                        // fires, HideError closes the alert without calling onOkButtonClick.
                        handler.PostDelayed(HideError, timeout * 1000);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void HideError()
        {
            // The timer is stopped first so a pending auto-hide cannot fire again for a dialog
            // that is already being hidden.
            StopTimer();

            lock (Locker)
            {
                if (alertDialog != null)
                {
                    try
                    {
                        // Dismiss runs only if the dialog is still on screen; Dispose releases the
                        // managed wrapper either way.
                        if (alertDialog.IsShowing)
                        {
                            alertDialog.Dismiss();
                        }
                        alertDialog.Dispose();
                        alertDialog = null;
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                    }
                }
            }
        }

        private void StopTimer()
        {
            lock (Locker)
            {
                // The field is read into a local under the lock. RemoveCallbacksAndMessages(null)
                // then drops every pending post on that handler, not just one.
                var localHandler = handler;
                if (localHandler != null)
                {
                    localHandler.RemoveCallbacksAndMessages(null);
                    handler = null;
                }
            }
        }

        /// <summary>
        /// The first button is always added as the positive button. The middle and last buttons
        /// appear only when both their action and a non-empty text are given; for example, a middle
        /// action with text "" adds no neutral button. The dialog is not cancelable, so only its
        /// buttons close it.
        /// </summary>
        private void ShowDialog(string message, Action firstButtonClick, string firstButtonText,
            Action middleButtonClick = null,
            string middleButtonText = null,
            Action lastButtonClick = null,
            string lastButtonText = null)
        {
            Activity activity = this.GetService<IMvxAndroidCurrentTopActivity>().Activity;

            using (var alert = new AlertDialog.Builder(activity))
            {
                alert.SetCancelable(false);
                alert.SetMessage(message);
                alert.SetTitle(string.Empty);
                alert.SetPositiveButton(firstButtonText, (sender, e) =>
                {
                    firstButtonClick?.Invoke();
                });

                if (middleButtonClick != null && !string.IsNullOrEmpty(middleButtonText))
                {
                    alert.SetNeutralButton(middleButtonText, (sender, e) =>
                    {
                        // No null check is needed here because the condition above already
                        // required a non-null action.
                        middleButtonClick();
                    });
                }

                if (lastButtonClick != null && !string.IsNullOrEmpty(lastButtonText))
                {
                    alert.SetNegativeButton(lastButtonText, (sender, e) =>
                    {
                        lastButtonClick();
                    });
                }
                alert.Show();
            }
        }

        /// <summary>
        /// Shows an editable field prefilled with text. Each button passes the field's current
        /// content to its callback; the last button follows the same both-action-and-text rule as
        /// in ShowDialog.
        /// </summary>
        private void ShowDialogWithTextInput(string message, string text,
            Action<string> firstButtonClick, string firstButtonText,
            Action<string> lastButtonClick = null, string lastButtonText = null)
        {
            Activity activity = this.GetService<IMvxAndroidCurrentTopActivity>().Activity;

            using (var alert = new AlertDialog.Builder(activity))
            {
                LayoutInflater inflater = LayoutInflater.From(activity);
                View textEntryView = inflater.Inflate(Resource.Layout.alert_dialog_text_entry, null);

                EditText textEdit = (EditText)textEntryView.FindViewById(Resource.Id.editText);
                textEdit.Text = text;

                alert.SetCancelable(false);
                alert.SetMessage(message);
                alert.SetTitle(string.Empty);
                alert.SetView(textEntryView);
                alert.SetPositiveButton(firstButtonText, (sender, e) =>
                {
                    // The field is looked up again at click time, so the callback receives the
                    // text as typed at that moment, not the initial value.
                    EditText edit = (EditText)textEntryView.FindViewById(Resource.Id.editText);
                    firstButtonClick?.Invoke(edit.Text);
                });

                if (lastButtonClick != null && !string.IsNullOrEmpty(lastButtonText))
                {
                    alert.SetNegativeButton(lastButtonText, (sender, e) =>
                    {
                        EditText edit = (EditText)textEntryView.FindViewById(Resource.Id.editText);
                        lastButtonClick(edit.Text);
                    });
                }
                alert.Show();
            }
        }

        private void ShowActionSheet(string title, Dictionary<string,Action> actions)
        {
            // A null or empty action map shows nothing at all.
            if (actions == null || actions.Count == 0)
            {
                return;
            }

            Activity activity = this.GetService<IMvxAndroidCurrentTopActivity>().Activity;

            using (var alert = new AlertDialog.Builder(activity))
            {
                // Declared before the click lambda so the lambda can capture it; it is assigned by
                // Create below, before any tap can happen.
                AlertDialog dialog = null;

                alert.SetTitle(title ?? "Please select action");
                // A checked index of -1 preselects nothing, so any tap acts immediately.
                alert.SetSingleChoiceItems(actions.Keys.ToArray(), -1, (s, e) =>
                {
                    int index = e.Which;
                    // The index maps into Values in enumeration order, which matches Keys for the
                    // same unchanged dictionary. With keys Edit and Delete, tapping the second
                    // item gives index 1 and runs Delete's action.
                    if (index > -1 && index < actions.Values.Count)
                    {
                        var action = actions.Values.ToList()[index];

                        try
                        {
                            // The sheet is dismissed before the action runs. The finally block
                            // still runs the action if Dismiss throws, and a null action is
                            // skipped.
                            dialog?.Dismiss();
                        }
                        finally
                        {
                            if (action != null)
                            {
                                action();
                            }
                        }
                    }
                });

                dialog = alert.Create();
                dialog.Show();
            }
        }

        private void ShowInfo(string message, Action postEvent)
        {
            // Uses the application context, so the toast does not depend on which activity is on
            // top.
            Toast msg = Toast.MakeText(applicationContext, message, ToastLength.Long);

            msg.SetGravity(GravityFlags.CenterVertical, 0, 0);
            msg.Show();

            // Runs as soon as Show returns, not when the toast disappears.
            postEvent?.Invoke();
        }

        /// <summary>
        /// An AlertDialog that reports every touch dispatched to it through tapHandler before
        /// normal handling. The constructor passes false for cancelable and handler as the cancel
        /// listener; ErrorDisplayer passes null for handler.
        /// </summary>
        private class CustomAlertDialog : AlertDialog
        {
            private readonly EventHandler tapHandler;

            public CustomAlertDialog(Context context, EventHandler handler, EventHandler tapHandler) 
                : base(context, false, handler)
            {
                this.tapHandler = tapHandler;
            }

            public override bool OnTouchEvent(MotionEvent e)
            {
                e.ToString();
                return base.OnTouchEvent(e);
            }

            public override bool DispatchTouchEvent(MotionEvent ev)
            {
                // Fires for every dispatched touch, including taps on the dialog's own button,
                // before the base class handles the event.
                tapHandler?.Invoke(this, new EventArgs());
                return base.DispatchTouchEvent(ev);
            }
        }
    }
}
