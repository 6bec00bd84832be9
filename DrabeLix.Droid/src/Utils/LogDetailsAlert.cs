/*
 * Shows one log entry from a LogItemViewModel in a non-cancelable dialog built from the
 * fragment_log_details layout on the top activity. Level, time, message, source and exception are
 * copied into their text views, and the close button dismisses and disposes the dialog.
 */
using Android.App;
using Android.Widget;
using Cirrious.MvvmCross.Droid.Interfaces;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Droid.Utils
{
    public class LogDetailsAlert : IMvxServiceConsumer<IMvxAndroidCurrentTopActivity>
    {
        public void ShowLogDetails(LogItemViewModel model)
        {
            Activity activity = this.GetService<IMvxAndroidCurrentTopActivity>().Activity;

            AlertDialog.Builder alertDialogBuilder = new AlertDialog.Builder(activity);

            alertDialogBuilder.SetCancelable(false);
            alertDialogBuilder.SetView(activity.LayoutInflater.Inflate(Resource.Layout.fragment_log_details, null));

            // The views are looked up on the dialog after Show, once the inflated layout is its
            // content. Each field is filled only if the layout contains that view.
            AlertDialog alertDialog = alertDialogBuilder.Create();
            alertDialog.Show();
            TextView logLevel = alertDialog.FindViewById<TextView>(Resource.Id.logLevelTextView);

            if (logLevel != null)
            {
                logLevel.Text = model.Level;
            }

            TextView eventTime = alertDialog.FindViewById<TextView>(Resource.Id.eventTimeTextView);

            if (eventTime != null)
            {
                eventTime.Text = model.EventTime;
            }

            TextView message = alertDialog.FindViewById<TextView>(Resource.Id.messageTextView);

            if (message != null)
            {
                message.Text = model.Message;
            }

            TextView source = alertDialog.FindViewById<TextView>(Resource.Id.sourceTextView);

            if (source != null)
            {
                // Replace removes every occurrence of the prefix, so "Source: Sync" becomes
                // "Sync".
                source.Text = model.Source.Replace("Source: ", string.Empty);
            }

            TextView exception = alertDialog.FindViewById<TextView>(Resource.Id.exceptionTextView);

            if (exception != null)
            {
                exception.Text = model.Exception;
            }

            Button close = alertDialog.FindViewById<Button>(Resource.Id.closeButton);

            if (close != null)
            {
                // With back disabled by SetCancelable(false), this button is the dialog's only
                // exit; it both dismisses and disposes the dialog.
                close.Click += (sender, args) =>
                {
                    alertDialog.Dismiss();
                    alertDialog.Dispose();
                };
            }
        }
    }
}
