/*
 * Forwards requests to show errors, info messages, dialogs, text-input dialogs and action sheets
 * to the subscribers of the matching events, raising them on the main thread. Each Report or Show
 * method first returns if its event has no handlers. Otherwise it passes a lambda to
 * InvokeOnMainThread, and that lambda builds the event args from the call's arguments and raises
 * the event. Views subscribe through IErrorSource and callers report through IErrorReporter. The
 * only state is the five events' handler lists.
 */
using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.ViewModels;
using DrabeLix.Core.Interfaces;
using ErrorEventArgs = DrabeLix.Core.Interfaces.ErrorEventArgs;

namespace DrabeLix.Core.ApplicationObjects
{
    /// <summary>
    /// Error reporter and renderer app object
    /// </summary>
    public class ErrorApplicationObject : MvxApplicationObject, IErrorReporter, IErrorSource
    {
        #region Implementation of IErroeReporter

        /// <summary>
        /// Reports error
        /// </summary>
        /// <param name="error">Error description</param>
        /// <param name="view">View with which error is associated</param>
        public void ReportError(string error, object view)
        {
            // With no subscriber the report is dropped before any main-thread call is made, and
            // that includes any onReported callback passed in other overloads.
            if (ErrorReported == null)
                return;

            // The lambda checks the event again with ?.Invoke, because handlers may detach between
            // the first check and the moment the main thread runs the lambda.
            InvokeOnMainThread(
                () => ErrorReported?.Invoke(this, new ErrorEventArgs(error, view)));
        }

        /// <summary>
        /// Same path as the two-argument overload, but onReported travels inside ErrorEventArgs;
        /// when it runs is up to the handler.
        /// </summary>
        public void ReportError(string error, object view, Action onReported)
        {
            if (ErrorReported == null)
                return;

            InvokeOnMainThread(
                () => ErrorReported?.Invoke(this, new ErrorEventArgs(error, view, onReported)));
        }

        /// <summary>
        /// The timeout is only carried in the event args; its unit and effect are decided by the
        /// handler.
        /// </summary>
        public void ReportError(string error, object view, Action onReported, int timeout)
        {
            if (ErrorReported == null)
                return;

            InvokeOnMainThread(
                () => ErrorReported?.Invoke(this, new ErrorEventArgs(error, view, onReported, timeout)));
        }

        public void ReportInfo(string info, object view)
        {
            if (InfoReported == null)
                return;

            InvokeOnMainThread(
                () => InfoReported?.Invoke(this, new InfoEventArgs(info, view)));
        }

        /// <summary>
        /// Here onReported comes before view, unlike in the ReportError overloads, so callers must
        /// mind the argument order.
        /// </summary>
        public void ReportInfo(string info, Action onReported, object view)
        {
            if (InfoReported == null)
                return;

            InvokeOnMainThread(
                () => InfoReported?.Invoke(this, new InfoEventArgs(info, onReported, view)));
        }


        /// <summary>
        /// The middle and last buttons default to null, so a caller can supply only the first
        /// button and the args carry nulls for the rest.
        /// </summary>
        public void ShowDialog(string message, Action firstButtonClick, string firstButtonText,
            Action middleButtonClick = null, string middleButtonText = null,
            Action lastButtonClick = null, string lastButtonText = null)
        {
            if (DialogReported == null)
                return;

            this.InvokeOnMainThread(() => DialogReported?.Invoke(this, new DialogEventArgs(message, firstButtonClick, firstButtonText,
                middleButtonClick, middleButtonText, lastButtonClick, lastButtonText)));
        }


        /// <summary>
        /// The text and both Action&lt;string&gt; callbacks are handed to the subscriber unchanged
        /// in DialogWithTextInputEventArgs.
        /// </summary>
        public void ShowDialogWithTextInput(string message, string text, Action<string> firstButtonClick, string firstButtonText,
            Action<string> lastButtonClick, string lastButtonText)
        {
            if (DialogWithTextInputReported == null)
                return;

            this.InvokeOnMainThread(() => DialogWithTextInputReported?.Invoke(
                this,
                new DialogWithTextInputEventArgs(message, text, firstButtonClick, firstButtonText, lastButtonClick, lastButtonText)));
        }

        /// <summary>
        /// Titles and actions reach the handler as one Dictionary, which does not guarantee any
        /// order of its entries.
        /// </summary>
        public void ShowActionSheet(string title, Dictionary<string, Action> actions)
        {
            if (ActionSheetReported == null)
                return;

            this.InvokeOnMainThread(() => ActionSheetReported?.Invoke(this, new ActionSheetEventArgs(title, actions)));
        }

        #endregion

        #region Implementation of IErrorSource

        /// <summary>
        /// Event indication that error is reported
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorReported;

        /// <summary>
        /// Like ErrorReported, each of these events is raised only by its matching Report or Show
        /// method.
        /// </summary>
        public event EventHandler<InfoEventArgs> InfoReported;

        public event EventHandler<DialogEventArgs> DialogReported;

        public event EventHandler<ActionSheetEventArgs> ActionSheetReported;

        public event EventHandler<DialogWithTextInputEventArgs> DialogWithTextInputReported;

        #endregion
    }
}
