/*
 * Fragment that edits one decimal property. It fills a caption and a text box from the editor's
 * title and value, and writes a parsed decimal back to the editor on every keystroke. The caption
 * is underlined for system editors.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using DrabeLix.Core.Model.AssetEdit;

namespace DrabeLix.Droid.Controls
{
	public class DecimalField : Fragment
	{
		private IDynamicPropertyEditor editor;

		public DecimalField()
		{
		}

		public DecimalField(IDynamicPropertyEditor editor) : base()
		{
			this.editor = editor;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// A fragment built with the parameterless constructor has no editor and shows only the
			// base Fragment view.
			if (editor == null)
				return base.OnCreateView(inflater, container, savedInstanceState);

			var view = inflater.Inflate(Resource.Layout.control_decimal_field, container, false);

			SetTitle(view, editor.Title);
			ConfigField(view);

			return view;
		}

		private void SetTitle(View view, string title)
		{
			var caption = view.FindViewById<TextView>(Resource.Id.control_background_decimal_field_caption_textView);
			caption.Text = title;
			if (editor.IsSystem)
			{
				caption.PaintFlags = caption.PaintFlags | Android.Graphics.PaintFlags.UnderlineText;
			}
		}

		private void ConfigField(View view)
		{
			var editText = view.FindViewById<EditText>(Resource.Id.control_background_decimal_field_editor_editText) as TextView;
			editText.Text = editor.Value == null ? string.Empty : editor.Value.ToString();
			editText.TextChanged += (s, e) =>
			{
				decimal number;
				// A failed parse, including empty text, leaves number at 0, so clearing the box
				// stores 0 rather than null.
				decimal.TryParse((s as EditText).Text ?? string.Empty, out number);
				editor.Value = number;
			};
		}
	}
}
