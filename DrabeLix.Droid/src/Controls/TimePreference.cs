/*
 * Preference that picks two time units with a 24-hour TimePicker dialog and persists them as a
 * colon-separated string. DispalyTimeFormat chooses the units: 0 stores hours and minutes as
 * "hh:mm:00", and any other value stores minutes and seconds as "00:mm:ss". lastHour and
 * lastMinute hold the two displayed units as they pass between the persisted string, Summary, the
 * picker and Time.
 */
using System;
using Android.Content;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Boolean = Java.Lang.Boolean;

namespace DrabeLix.Droid.Controls
{
	public class TimePreference : DialogPreference
	{
		public enum DisplayTimeFormatType
		{
			HoursAndMinutes, MinutesAndSecouns
		}

		public TimePreference(Context ctxt, IAttributeSet attrs) : base(ctxt, attrs)
		{
			var a = ctxt.ObtainStyledAttributes(attrs, Resource.Styleable.TimePreference);
			var format = a.GetString(Resource.Styleable.TimePreference_displayTimeFormat);
			// The displayTimeFormat attribute must be present and hold an integer string, or
			// int.Parse throws.
			DispalyTimeFormat = int.Parse(format);
			a.Recycle();

			SetPositiveButtonText(Resource.String.PositiveButtonText);
			SetNegativeButtonText(Resource.String.NegativeButtonText);
		}

		public TimePreference(Context ctxt, IAttributeSet attrs, int defStyle) : base(ctxt, attrs, defStyle)
		{
			var a = ctxt.ObtainStyledAttributes(attrs, Resource.Styleable.TimePreference, defStyle, 0);
			var format = a.GetString(Resource.Styleable.TimePreference_displayTimeFormat);
			DispalyTimeFormat = int.Parse(format);
			a.Recycle();

			SetPositiveButtonText(Resource.String.PositiveButtonText);
			SetNegativeButtonText(Resource.String.NegativeButtonText);
		}

		/// <summary>
		/// This constructor reads no attributes, so the format stays 0, hours and minutes.
		/// </summary>
		protected TimePreference(IntPtr ptr, JniHandleOwnership transfer) : base(ptr, transfer)
		{
			SetPositiveButtonText(Resource.String.PositiveButtonText);
			SetNegativeButtonText(Resource.String.NegativeButtonText);

		}

		public int DispalyTimeFormat { get; set; }

		public TimeSpan Time
		{
			// In minutes-and-seconds mode the two fields hold minutes and seconds: lastHour 12 and
			// lastMinute 30 give 00:12:30.
			get => DispalyTimeFormat == 0 ? new TimeSpan(lastHour, lastMinute, 0) : new TimeSpan(0, lastHour, lastMinute);
			set
			{
				if (DispalyTimeFormat == 0)
				{
					UpdateValues(value.Hours, value.Minutes);
				}
				else
				{
					UpdateValues(value.Minutes, value.Seconds);
				}
				// Re-reads the two fields from the Summary that UpdateValues just wrote.
				Refresh();
			}
		}

		public void Refresh()
		{
			if (!string.IsNullOrEmpty(Summary))
			{
				lastHour = GetDisplayHour(Summary);
				lastMinute = GetDisplayMinute(Summary);
			}
		}

		private int lastHour = 0;
		private int lastMinute = 0;
		private TimePicker picker = null;

		protected override View OnCreateDialogView()
		{
			picker = new TimePicker(Context);
			picker.SetIs24HourView(Boolean.True);
			return picker;
		}

		protected override void OnBindDialogView(View v)
		{
			base.OnBindDialogView(v);
			picker.CurrentHour = new Integer(lastHour);
			picker.CurrentMinute = new Integer(lastMinute);
		}


		protected override void OnDialogClosed(bool positiveResult)
		{
			base.OnDialogClosed(positiveResult);
			if (positiveResult)
			{
				// The fields and Summary change before the listener is asked. The string is
				// persisted only if the listener accepts it.
				var time = UpdateValues(picker.CurrentHour.IntValue(), picker.CurrentMinute.IntValue());
				if (CallChangeListener(time))
				{
					PersistString(time);
				}
			}
		}

		protected override Java.Lang.Object OnGetDefaultValue(Android.Content.Res.TypedArray a, int index)
		{
			// The default is applied at once as if restoring, then returned unchanged.
			string time = a.GetString(index);
			OnSetInitialValue(true, time);

			return a.GetString(index);
		}

		protected override void OnSetInitialValue(bool restorePersistedValue, Java.Lang.Object defaultValue)
		{
			// The cast to object selects the protected overload below instead of recursing into
			// this override.
			OnSetInitialValue(restorePersistedValue, (object)defaultValue);
		}

		protected void OnSetInitialValue(bool restoreValue, object defaultValue)
		{
			string time;
			if (restoreValue)
			{
				// Falls back to "00:00:00" when there is no default. When not restoring,
				// defaultValue must be non-null.
				time = GetPersistedString(defaultValue == null ? "00:00:00" : defaultValue.ToString());
			}
			else
			{
				time = defaultValue.ToString();
			}

			lastHour = GetDisplayHour(time);
			lastMinute = GetDisplayMinute(time);
			Summary = time;
		}

		string UpdateValues(int first, int second)
		{
			lastHour = first;
			lastMinute = second;

			// Example: in hours mode, 9 and 5 give "09:05:00"; in the other mode they give
			// "00:09:05".
			var time = DispalyTimeFormat == (int)DisplayTimeFormatType.HoursAndMinutes ? (string.Format("{0:D2}", lastHour) + ":" + string.Format("{0:D2}", lastMinute) + ":00") : ("00:" + string.Format("{0:D2}", lastHour) + ":" + string.Format("{0:D2}", lastMinute));
			Summary = time;
			return time;
		}

		private int GetDisplayHour(string time)
		{
			var format = DispalyTimeFormat;
			var s = time.Split(':');
			// Hours mode reads parts 0 and 1 and the other mode reads parts 1 and 2, so "00:12:30"
			// yields 12 here and 30 in GetDisplayMinute.
			return int.Parse(format == (int)DisplayTimeFormatType.HoursAndMinutes ? s[0] : s[1]);
		}

		private int GetDisplayMinute(string time)
		{
			var format = DispalyTimeFormat;
			var s = time.Split(':');
			return int.Parse(format == (int)DisplayTimeFormatType.HoursAndMinutes ? s[1] : s[2]);
		}
	}
}
