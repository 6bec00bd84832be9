/*
 * Shows a time from a property editor as a tappable text field and edits it with the platform time
 * picker dialog. ConfigField loads the editor's value into date and the short-time text, and wires
 * up the click. DateChangedHandler merges the picked hour and minute into date and writes the
 * result back to the editor.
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
	[Register("drabelix.droid.controls.TimeField")]
	public class TimeField : Fragment
	{
		private IDynamicPropertyEditor editor;
		/// <summary>
		/// Its date part is kept across edits. When the value is unset it is
		/// Constants.DateTimeMinValue, so a first pick stores that sentinel's date with the chosen
		/// time.
		/// </summary>
		private DateTime date;
		
		public TimeField()
			: base()
		{
		}

		public TimeField(IDynamicPropertyEditor editor)
			: base()
		{
			this.editor = editor;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			if (editor == null)
				return base.OnCreateView(inflater, container, savedInstanceState);

			var view = inflater.Inflate(Resource.Layout.time_picker_fragment, container, false);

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

			if (editor.Value!=null && editor.Value is DateTime && (DateTime)editor.Value >= Constants.DateTimeMinValue)
			{
				date = (DateTime)editor.Value;
				control.Text = date.ToString("t");
			}
			else
			{
				date = Constants.DateTimeMinValue;
                control.Text = string.Empty;
			}

			view.Click += delegate
			{
				// An unset value opens the dialog at the current time. The false argument asks for
				// a 12-hour dialog.
				var dateToSet = date;
				if (date == Constants.DateTimeMinValue) dateToSet = DateTime.Now;
				(new TimePickerDialog( 
					view.Context, 
					(object sender, TimePickerDialog.TimeSetEventArgs args) => DateChangedHandler(args, control), 
					dateToSet.Hour,
					dateToSet.Minute,
					false)).Show();
			};
		}

		private void DateChangedHandler(TimePickerDialog.TimeSetEventArgs e, TextView control)
		{
			// Seconds are dropped. Example: a date at 09:15:42 and a pick of 17:05 gives 17:05:00
			// on the same day.
			date = new DateTime(date.Year, date.Month, date.Day, e.HourOfDay, e.Minute, 0);
			editor.Value = date;
			control.Text = date.ToString("t");
		}
	}
}
