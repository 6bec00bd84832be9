/*
 * Fragment that edits one integer property. It fills a caption and a text box from the editor's
 * title and value, and writes a parsed int back to the editor on every keystroke. The caption is
 * underlined for system editors. It derives from StringField but inflates its own layout instead.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using DrabeLix.Core.Model.AssetEdit;

namespace DrabeLix.Droid.Controls
{
	public class IntegerField : StringField
	{
		private IDynamicPropertyEditor editor;

		public IntegerField()
		{
		}

		public IntegerField(IDynamicPropertyEditor editor) : base(editor)
		{
			this.editor = editor;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Without an editor it defers to StringField's OnCreateView.
			if (editor == null)
				return base.OnCreateView(inflater, container, savedInstanceState);

			var view = inflater.Inflate(Resource.Layout.control_integer_field, container, false);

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
				int number;
				// Text that does not parse as an int, such as "", "1.5" or a value past
				// Int32.MaxValue, stores 0.
				int.TryParse((s as EditText).Text ?? string.Empty, out number);
				editor.Value = number;
			};
		}
	}
}
