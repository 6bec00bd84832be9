using System;

namespace DrabeLix.Core.Interfaces
{
    /// <summary>
    /// The source of localized error events. Supports displaying localized errors
    /// </summary>
    public interface IErrorSource
    {
        /// <summary>
        /// Event occurs when error is reported
        /// </summary>
        event EventHandler<ErrorEventArgs> ErrorReported;

        /// <summary>
        /// Event occurs when info is reported
        /// </summary>
        event EventHandler<InfoEventArgs> InfoReported;

        /// <summary>
        /// Event occurs when user info for users approve is reported
        /// </summary>
        event EventHandler<DialogEventArgs> DialogReported;

        /// <summary>
        /// Carries a title and a mapping from labels to actions.
        /// </summary>
        event EventHandler<ActionSheetEventArgs> ActionSheetReported;

        /// <summary>
        /// Carries a message, a starting text and two callbacks that take a string.
        /// </summary>
        event EventHandler<DialogWithTextInputEventArgs> DialogWithTextInputReported; 
    }
}
