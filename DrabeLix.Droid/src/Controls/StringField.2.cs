/*
 * Fragment that edits one text property. It fills a caption and a text box from the editor's title
 * and value, and writes the raw text back to the editor on every change, with no parsing.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using DrabeLix.Core.Model.AssetEdit;

namespace DrabeLix.Droid.Controls
{
	public class StringField : Fragment
	{
		private IDynamicPropertyEditor editor;

		/// <summary>
		/// The editor must be non-null, because OnCreateView uses it without a check.
		/// </summary>
		public StringField(IDynamicPropertyEditor editor) : base()
		{
			this.editor = editor;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.control_string_field, container, false);

			SetTitle(view, editor.Title);
			ConfigField(view);

			return view;
		}

		private void SetTitle(View view, string title)
		{
			var caption = view.FindViewById<TextView>(Resource.Id.control_background_string_field_caption_textView);
			caption.Text = title;
			if (editor.IsSystem)
			{
				// System editors get an underlined caption; the underline bit is added to the
				// existing paint flags.
				caption.PaintFlags = caption.PaintFlags | Android.Graphics.PaintFlags.UnderlineText;
			}
		}

		private void ConfigField(View view)
		{
			var editText = view.FindViewById<EditText>(Resource.Id.control_background_string_field_editor_editText) as TextView;
			editText.Text = editor.Value == null ? string.Empty : editor.Value.ToString();
			editText.TextChanged += (s, e) =>
			{
				editor.Value = (s as EditText).Text;
			};
		}
	}
}
