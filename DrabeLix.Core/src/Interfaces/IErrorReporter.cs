/*
 * Defines the calls code uses to send errors, info messages, dialogs and action sheets toward the
 * user. ErrorApplicationObject implements them by raising the matching IErrorSource event on the
 * main thread.
 */
using System;
using System.Collections.Generic;

namespace DrabeLix.Core.Interfaces
{
    /// <summary>
    /// Localized error reporter. Supports loading of error title and button title from resource file
    /// </summary>
    public interface IErrorReporter
    {
        void ReportError(string error, object view);

        void ReportError(string error, object view, Action onReported);

        void ReportError(string error, object view, Action onReported, int timeout);

        void ReportInfo(string info, object view);

        void ReportInfo(string info, Action onReported, object view);

        /// <summary>
        /// The interface gives no default values, so callers going through it must pass all seven
        /// arguments, using null for unused buttons as the implementation's defaults do.
        /// </summary>
        void ShowDialog(
            string message,
            Action firstButtonClick, string firstButtonText,
            Action middleButtonClick, string middleButtonText,
            Action lastButtonClick, string lastButtonText);

        void ShowDialogWithTextInput(
            string message,
            string text,
            Action<string> firstButtonClick, string firstButtonText,
            Action<string> lastButtonClick, string lastButtonText);

        void ShowActionSheet(string title, Dictionary<string, Action> actions);
    }
}
