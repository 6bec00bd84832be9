/*
 * Relays progress-indicator requests to subscribers of ProcessStarted, UpdateCaption and
 * ProcessStoped, raising each event through InvokeOnMainThread. Every method returns early when
 * its event has no subscriber. The null-conditional raise inside the queued lambda covers handlers
 * removed before the lambda runs. Process brackets a synchronous action with Start and Stop.
 */
namespace DrabeLix.Core.ApplicationObjects
{
    #region using

    using System;
    using Cirrious.MvvmCross.ViewModels;
    using DrabeLix.Core.Interfaces;

    #endregion

    public class LongRuningProcessApplicationObject :
		MvxApplicationObject, ILongRuningProcessReporter, ILongRunningProcessSource
    {
		#region ILongRuningProcessReporter implementation

		public event EventHandler<LongRunningProcessEventArgs> ProcessStarted;

		public event EventHandler<LongRunningProcessWithCaptionEventArgs> UpdateCaption;

		public event EventHandler ProcessStoped;

		/// <summary>
		/// Start and StartCancelable pass the view as the event sender, while
		/// UpdateCancelableCaption and Stop pass this object.
		/// </summary>
		public void Start(  object view, string text, bool hideSpinner)
		{
			if (ProcessStarted == null)
			{
				return;
			}

			InvokeOnMainThread(() =>
				ProcessStarted?.Invoke(view, new LongRunningProcessEventArgs {   Caption = text, HideSpinner = hideSpinner }));
		}

		public void StartCancelable(object view, Action<bool> cancelableHandler, string cancelableText, string cancelingText, bool hideSpinner, int timeoutSeconds, string caption)
		{
			if (ProcessStarted == null)
			{
				return;
			}

			InvokeOnMainThread(() =>
			{
				Action<bool, Action, Action> wrapper = null;

				// Without a handler, the args carry a null CancelableHandler. The wrapper forwards
				// the timeout flag and then calls success. Any exception, whether from the handler
				// or from success itself, is swallowed and failed is called instead.
				if (cancelableHandler != null)
				{
					wrapper = (timeoutElapsed, success, failed) =>
					{
						try
						{
							cancelableHandler(timeoutElapsed);

							success?.Invoke();
						}
						catch
						{
							failed?.Invoke();
						}
					};
				}

				ProcessStarted?.Invoke(view, new LongRunningProcessEventArgs
				{
					Caption = caption,
					CancelableHandler = wrapper,
					CancelableText = cancelableText,
					CancelingText = cancelingText,
					HideSpinner = hideSpinner,
					TimeoutSeconds = timeoutSeconds
				});
			});
		}

		public void UpdateCancelableCaption(string caption)
		{
			if (UpdateCaption == null)
			{
				return;
			}

			InvokeOnMainThread(() => UpdateCaption?.Invoke(this, new LongRunningProcessWithCaptionEventArgs { Caption = caption }));
		}

		public void Stop()
		{
			if (ProcessStoped == null)
			{
				return;
			}

			InvokeOnMainThread(() => ProcessStoped?.Invoke(this, new EventArgs()));
		}

		#endregion

		/// <summary>
		/// Runs the action synchronously on the calling thread between Start and Stop. If the
		/// action throws, Stop is still called and the exception propagates.
		/// </summary>
		public void Process(Action action)
		{
			if (action != null)
			{
				// Start is raised with a null view and text and the spinner shown. A null action
				// raises nothing at all.
				Start(null, null, false);
				try
				{
					action();
				}
				finally
				{
					Stop();
				}
			}
		}
	}
}
