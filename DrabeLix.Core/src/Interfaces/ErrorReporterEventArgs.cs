using System;
using System.Collections.Generic;

namespace DrabeLix.Core.Interfaces
{
	/// <summary>
	/// Event arguments for action sheet.
	/// </summary>
	public class ActionSheetEventArgs : EventArgs
	{
		/// <summary>
		/// Keys are the button labels shown, and each maps to the action run when chosen. Labels
		/// must be unique.
		/// </summary>
		public ActionSheetEventArgs(string title, Dictionary<string, Action> actions)
		{
			Title = title;
			Actions = actions;
		}

		public string Title { get; }

		public Dictionary<string, Action> Actions { get; }
	}

	/// <summary>
	/// A dialog event args.
	/// </summary>
	public class DialogEventArgs : EventArgs
	{
		/// <summary>
		/// Up to three buttons, each a callback paired with its label; nothing here checks for null
		/// callbacks or labels.
		/// </summary>
		public DialogEventArgs(string message, Action firstButtonClick, string firstButtonText,
			Action middleButtonClick, string middleButtonText,
			Action lastButtonClick, string lastButtonText)
		{
			Message = message;
			FirstButtonClick = firstButtonClick;
			FirstButtonText = firstButtonText;
			MiddleButtonClick = middleButtonClick;
			MiddleButtonText = middleButtonText;
			LastButtonClick = lastButtonClick;
			LastButtonText = lastButtonText;
		}

		public string Message { get; private set; }

		public Action FirstButtonClick { get; private set; }

		public string FirstButtonText { get; private set; }

		public Action MiddleButtonClick { get; private set; }

		public string MiddleButtonText { get; private set; }

		public Action LastButtonClick { get; private set; }

		public string LastButtonText { get; private set; }
	}

	/// <summary>
	/// A dialog with editable input event args.
	/// </summary>
	/// <seealso cref="EventArgs" />
	public class DialogWithTextInputEventArgs : EventArgs
	{
		/// <summary>
		/// Each button callback receives the text currently in the input field.
		/// </summary>
		public DialogWithTextInputEventArgs(string message, string text,
			Action<string> firstButtonClick, string firstButtonText,
			Action<string> lastButtonClick, string lastButtonText)
		{
			Message = message;
			Text = text;
			FirstButtonClick = firstButtonClick;
			FirstButtonText = firstButtonText;
			LastButtonClick = lastButtonClick;
			LastButtonText = lastButtonText;
		}

		public string Message { get; private set; }

		public string Text { get; private set; }

		public Action<string> FirstButtonClick { get; private set; }

		public string FirstButtonText { get; private set; }

		public Action<string> LastButtonClick { get; private set; }

		public string LastButtonText { get; private set; }
	}

	/// <summary>
	/// A info event args (toast long).
	/// </summary>
	public class InfoEventArgs : EventArgs
	{
		/// <summary>
		/// Leaves PostEvent null, so nothing runs after the info is dismissed.
		/// </summary>
		public InfoEventArgs(string message, object view)
		{
			View = view;
			Message = message;
		}

		/// <summary>
		/// PostEvent is the action to run when OK is pressed.
		/// </summary>
		public InfoEventArgs(string message, Action onOkButtonClick, object view)
		{
			View = view;
			Message = message;
			PostEvent = onOkButtonClick;
		}

		public string Message { get; private set; }

		public Action PostEvent { get; private set; }

		public object View { get; private set; }
	}

	/// <summary>
	/// A Error event arguments.
	/// </summary>
	public class ErrorEventArgs : EventArgs
	{
		public ErrorEventArgs(string message, object view)
		{
			Message = message;
			View = view;
		}

		/// <summary>
		/// Chained constructors fill message and view first, then add the OK callback.
		/// </summary>
		public ErrorEventArgs(string message, object view, Action onOkButtonClick) : this(message, view)
		{
			OnOkButtonClick = onOkButtonClick;
		}

		/// <summary>
		/// With only the shorter constructors, Timeout stays 0; it can still be set afterwards.
		/// </summary>
		public ErrorEventArgs(string message, object view, Action onOkButtonClick, int timeout) : this(message, view, onOkButtonClick)
		{
			Timeout = timeout;
		}

		public string Message { get; private set; }

		public Action OnOkButtonClick { get; private set; }

		/// <summary>
		/// Unlike the other members, this has a public setter.
		/// </summary>
		public int Timeout { get; set; }

		public object View { get; private set; }
	}

	/// <summary>
	/// A Long running process with caption event args.
	/// </summary>
	public class LongRunningProcessWithCaptionEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the caption.
		/// </summary>
		public string Caption { get; set; }
	}

	/// <summary>
	/// A Long running process with caption and cancel.
	/// </summary>
	public class LongRunningProcessEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the caption.
		/// </summary>
		public string Caption { get; set; }

		/// <summary>
		/// Specify to hide spinner.
		/// </summary>
		public bool HideSpinner { get; set; }

		/// <summary>
		///  Gets or sets the cancelable text.
		/// </summary>
		public string CancelableText { get; set; }

		/// <summary>
		///  Gets or sets the canceling text.
		/// </summary>
		public string CancelingText { get; set; }

		/// <summary>
		///  Gets or sets the cancelable handler.
		/// </summary>
		public Action<bool, Action, Action> CancelableHandler { get; set; }

		/// <summary>
		///  Gets or sets the timeout.
		/// </summary>
		public int TimeoutSeconds { get; set; }
	}
}
