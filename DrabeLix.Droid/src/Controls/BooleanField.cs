/*
 * Shows one property of a dynamic editor as a caption beside a check box. The box starts from the
 * editor's Value, and a user click writes true or false straight back into that Value.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using DrabeLix.Core.Model.AssetEdit;

namespace DrabeLix.Droid.Controls
{
	/// <summary>
	/// Yes/no editor: a caption and a check box whose state is the property value.
	/// </summary>
	public class BooleanField : Fragment
	{
		private IDynamicPropertyEditor editor;

		/// <summary>
		/// With this constructor the editor stays null, so OnCreateView falls back to the base
		/// Fragment view. That is what a fragment recreated by Android through its parameterless
		/// constructor gets.
		/// </summary>
		public BooleanField()
		{
		}

		public BooleanField(IDynamicPropertyEditor editor) : base()
		{
			this.editor = editor;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			if (editor == null)
				return base.OnCreateView(inflater, container, savedInstanceState);

			var view = inflater.Inflate(Resource.Layout.Control_BoolField, container, false);

			var caption = view.FindViewById<TextView>(Resource.Id.Content);
			caption.Text = editor.Title;
			if (editor.IsSystem)
			{
				// System properties are marked by an underlined caption.
				caption.PaintFlags = caption.PaintFlags | Android.Graphics.PaintFlags.UnderlineText;
			}

			var checkBox = view.FindViewById<CheckBox>(Resource.Id.checkBox);
			// A Value that is null or not a bool shows the box unchecked.
			checkBox.Checked = editor.Value is bool value && value;
			checkBox.Click += (s, e) =>
			{
				editor.Value = checkBox.Checked;
			};

			return view;
		}
	}
}
