/*
 * Shows a date from a property editor as a tappable text field and lets the user change it through
 * the platform date picker dialog. OnCreateView inflates the layout, sets the title and calls
 * ConfigField, which fills the text from the editor's value and wires up the click handler. The
 * picked date then flows through DateChangedHandler into the date field, the editor and the text.
 */
using System;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using Android.Views;
using DrabeLix.Common;
using DrabeLix.Core.Model.AssetEdit;

namespace DrabeLix.Droid.Controls
{
	[Register("drabelix.droid.controls.DateField")]
	public class DateField : Fragment
	{
		private IDynamicPropertyEditor editor;
		/// <summary>
		/// Current date. Constants.DateTimeMinValue marks "no value", and ConfigField also uses it
		/// for any value below it or of another type.
		/// </summary>
		private DateTime date;
		
		public DateField()
		{
		}

		public DateField(IDynamicPropertyEditor editor)
			: base()
		{
			this.editor = editor;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			if (editor == null)
				return base.OnCreateView(inflater, container, savedInstanceState);

			var view = inflater.Inflate(Resource.Layout.date_picker_fragment, container, false);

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
			var control = view.FindViewById<TextView>(Resource.Id.DateInfo);

			if (editor.Value is DateTime && (DateTime)editor.Value >= Constants.DateTimeMinValue)
			{
				date = (DateTime)editor.Value;
				control.Text = date.ToString("d");
			}
			else
			{
				date = Constants.DateTimeMinValue;
                control.Text = string.Empty;
			}

			view.Click += delegate
			{
				// An unset date opens the dialog on today. The platform dialog counts months from
				// zero, hence the Month - 1 argument below.
				var dateToSet = date;
				if (date == Constants.DateTimeMinValue) dateToSet = DateTime.Now;

				(new DatePickerDialog(
					view.Context,
					(object sender, DatePickerDialog.DateSetEventArgs args) => DateChangedHandler(args, control),
					dateToSet.Year,
					dateToSet.Month - 1,
					dateToSet.Day)).Show();
			};
		}

		private void DateChangedHandler(DatePickerDialog.DateSetEventArgs e, TextView control)
		{
			date = e.Date;
			editor.Value = date;
			control.Text = date.ToString("d");
		}
	}
}
