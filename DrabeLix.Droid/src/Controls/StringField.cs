/*
 * Edits a string property in a text box that writes every change straight back to the editor.
 * ConfigField loads the editor's value and reads an optional maximum length from a
 * StringFieldConfiguration. Its TextChanged handler cuts longer text before storing it. EditText
 * and HasFocus let callers reach the box once the view exists.
 */
using System;
using Android.Content;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Text;
using DrabeLix.Common;
using DrabeLix.Core.Model.AssetEdit;
using Android.Runtime;
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Droid.Controls
{
	[Register("drabelix.droid.controls.StringField")]
	public class StringField : Fragment
	{
		private IDynamicPropertyEditor editor;

		/// <summary>
		/// Without an editor, OnCreateView creates no view.
		/// </summary>
		public StringField()
		{
		}

		public StringField(IDynamicPropertyEditor editor)
			: base()
		{
			this.editor = editor;
		}

		/// <summary>
		/// Null before the view is created, so HasFocus is false then.
		/// </summary>
		public virtual EditText EditText => View?.FindViewById<EditText>(Resource.Id.DateInfo);
        public bool HasFocus => EditText?.HasFocus == true;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			if (editor == null)
				return null;

			var view = inflater.Inflate(Resource.Layout.string_field_fragment, container, false);

			SetTitle(view, editor.Title);
			ConfigField(view);

			return view;
		}

		private void SetTitle(View view, string title)
		{
			var label = view.FindViewById<TextView>(Resource.Id.Content);
			label.Text = title;
			if (editor.IsSystem)
				label.PaintFlags = label.PaintFlags | Android.Graphics.PaintFlags.UnderlineText;
		}

		private void ConfigField(View view)
		{
			var control = (TextView)view.FindViewById<EditText>(Resource.Id.DateInfo);
			control.Text = editor.Value == null ? String.Empty : (string)editor.Value;

			var config = editor.FieldConfiguration as StringFieldConfiguration;
			// A length of 0, including when there is no StringFieldConfiguration, means no limit.
			var length = config == null ? 0 : config.Length;
			control.TextChanged += delegate (object s, Android.Text.TextChangedEventArgs e)
			{
				var tb = (EditText)s;

				// restrict a string to specified length
				if (length > 0 && tb.Text != null && tb.Text.Length > length)
					tb.Text = tb.Text.Substring(0, length);

				// Assigning the cut text above raises TextChanged again. That nested pass finds
				// the text within the limit and stores it, and the outer pass then stores the same
				// text.
				editor.Value = tb.Text;
			};
		}
	}
}
