/*
 * Edits a date and time from a property editor in one dialog that holds both a date picker and a
 * time picker. ConfigField shows the editor's value in general short format. On each tap it builds
 * the dialog around buferedDate, a working copy that both the TimeChanged handler and
 * OnDateChanged rewrite. Only the Set button copies buferedDate into date, the editor and the
 * text. Cancel leaves all three as they were, so any edits stay in the copy.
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
	[Register("drabelix.droid.controls.DateTimeField")]
    public class DateTimeField : Fragment, DatePicker.IOnDateChangedListener
    {
		private IDynamicPropertyEditor editor;
		private DateTime date;
		/// <summary>
		/// Working copy edited while the dialog is open. It is reset from date on every tap, so
		/// edits from a cancelled dialog do not carry over.
		/// </summary>
		DateTime buferedDate;
        AlertDialog.Builder dialog;

		public DateTimeField()
		{
		}

		public DateTimeField(IDynamicPropertyEditor editor)
			: base()
		{
			this.editor = editor;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			if (editor == null)
				return base.OnCreateView(inflater, container, savedInstanceState);

			var view = inflater.Inflate(Resource.Layout.date_time_picker_fragment, container, false);

			SetTitle(view, editor.Title);
			ConfigField(view, container);

			return view;
		}

		private void SetTitle(View view, string title)
		{
			var label = view.FindViewById<TextView>(Resource.Id.Content);
			label.Text = title;
			if (editor.IsSystem)
				label.PaintFlags = label.PaintFlags | Android.Graphics.PaintFlags.UnderlineText;
		}

        private void ConfigField(View view, ViewGroup container)
		{
			var control = view.FindViewById<TextView>(Resource.Id.DateInfo);
			
			if (editor.Value != null && editor.Value is DateTime && (DateTime)editor.Value >= Constants.DateTimeMinValue)
			{
				date = (DateTime)editor.Value;
				control.Text = date.ToString("g");
			}
			else
			{
				date = Constants.DateTimeMinValue;
                control.Text = string.Empty;
			}
            view.Click += delegate
            {
                buferedDate = date;
				if (date == Constants.DateTimeMinValue)
					buferedDate = DateTime.Now;
				
				using (dialog = new AlertDialog.Builder(view.Context))
				{
					dialog.SetTitle(editor.Title);
					View dialogView = ((Activity)view.Context).LayoutInflater.Inflate(Resource.Layout.date_time_picker_dialog, container, false);
					dialog.SetView(dialogView);
					var timePicker = dialogView.FindViewById<TimePicker>(Resource.Id.timePicker);
					// The pickers start from the copy, which is the current time when the stored
					// value is unset.
					timePicker.CurrentHour = new Java.Lang.Integer(buferedDate.Hour);
					timePicker.CurrentMinute = new Java.Lang.Integer(buferedDate.Minute);
					timePicker.TimeChanged += delegate (object sender, TimePicker.TimeChangedEventArgs args)
					{
						// Keeps the copy's date part, takes the picked hour and minute, and sets
						// seconds to zero.
						buferedDate = new DateTime(buferedDate.Year, buferedDate.Month, buferedDate.Day, args.HourOfDay, args.Minute, 0);
					};
					var datePicker = dialogView.FindViewById<DatePicker>(Resource.Id.datePicker);
					// Passing this registers OnDateChanged as the listener. The month argument is
					// zero-based.
					datePicker.Init(buferedDate.Year, buferedDate.Month - 1, buferedDate.Day, this);
					dialog.SetPositiveButton("Set", delegate { date = buferedDate; editor.Value = date; control.Text = date.ToString("g"); });
					dialog.SetNegativeButton("Cancel", delegate { });
					dialog.Show();
				}
			};
		}

		public void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth)
		{
			// monthOfYear is zero-based, so it is shifted up by one; monthOfYear 0 becomes month
			// 1. The hour and minute already in the copy are kept and seconds are dropped, so the
			// date and time pickers can be changed in either order.
			buferedDate = new DateTime(year, monthOfYear + 1, dayOfMonth, buferedDate.Hour, buferedDate.Minute, 0);
		}
    }
}
