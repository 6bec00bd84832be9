/*
 * A dialog preference that holds a float from 0 to 1 and edits it with a seek bar.
 * OnCreateDialogView scales the stored value to the bar's 0–100 range, and OnProgressChanged
 * records the user's moves in sliderSeekBarValue. OnDialogClosed converts that back and, when the
 * result is positive and the change listener accepts it, passes it to SetValue. SetValue clamps,
 * persists and notifies. The summary can be an array of strings indexed by the current value.
 */
using System;

using Android.Content;
using Android.Content.Res;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace DrabeLix.Droid.Controls
{
	[Register("drabelix.droid.controls.SliderPreference")]
	public class SliderPreference : DialogPreference, SeekBar.IOnSeekBarChangeListener
	{
		#region Private Fields

		/// <summary>
		/// Current value, kept within 0..1 by SetValue.
		/// </summary>
		private float sliderValue;
		/// <summary>
		/// Number of seek bar steps, which gives the value a step of 0.01.
		/// </summary>
		private const int seekBarResolution = 100;
		private int sliderSeekBarValue;
		private string[] sliderSummaries;

		#endregion

		#region Constructors & Destructors

		public SliderPreference(IntPtr javaReference, JniHandleOwnership ownership)
			: base(javaReference, ownership)
		{
			Setup(null, null);
		}

		public SliderPreference(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			Setup(context, attrs);
		}

		public SliderPreference(Context context, IAttributeSet attrs, int defStyle)
			: base(context, attrs, defStyle)
		{
			Setup(context, attrs);
		}

		#endregion

		#region Public Properties

		public override Java.Lang.ICharSequence SummaryFormatted
		{
			get
			{
				if (sliderSummaries != null && sliderSummaries.Length > 0)
				{
					var summaries = Android.Runtime.CharSequence.ArrayFromStringArray(sliderSummaries);
					// Splits 0..1 into equal bands, one per summary. A value of 1 would index past
					// the end, so it is clamped to the last one. Example: with three summaries,
					// 0.5 gives index 1, and 1.0 gives 3, which is clamped to 2.
					var index = (int)(sliderValue * sliderSummaries.Length);
					index = Math.Min(index, sliderSummaries.Length - 1);
					return summaries[index];
				}
				return base.SummaryFormatted;
			}
			set
			{
				base.SummaryFormatted = value;
				// Setting the summary text directly drops the summary array, so the getter returns
				// that text.
				sliderSummaries = null;
			}
		}

		#endregion

		#region Public Methods

		public void SetSummary(string[] summaries)
		{
			sliderSummaries = summaries;
		}

		public override void SetSummary(int summaryResId)
		{
			try
			{
				// A string-array resource supplies per-value summaries. If loading it throws, the
				// id is used as a single summary.
				SetSummary(Context.Resources.GetStringArray(summaryResId));
			}
			catch (Exception)
			{
				base.SetSummary(summaryResId);
			}
		}

		public float GetValue()
		{
			return sliderValue;
		}

		#endregion

		#region Implementation of IOnSeekBarChangeListener

		public void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
		{
			if (fromUser)
			{
				// Only user drags are recorded. The starting position is already stored by
				// OnCreateDialogView.
				sliderSeekBarValue = progress;
			}
		}

		public void OnStartTrackingTouch(SeekBar seekBar)
		{
		}

		public void OnStopTrackingTouch(SeekBar seekBar)
		{
		}

		#endregion

		#region Overrides of Preference

		public void SetValue(float value)
		{
			value = Math.Max(0f, Math.Min(value, 1f));

			if (ShouldPersist())
			{
				// Persists the clamped value even when it is unchanged. Listeners are notified
				// only on an actual change.
				PersistFloat(value);
			}

			if (Math.Abs(value - sliderValue) > 0)
			{
				sliderValue = value;
				NotifyChanged();
			}
		}

		#endregion

		#region Overrides of DialogPreference

		protected override View OnCreateDialogView()
		{
			sliderSeekBarValue = (int)(sliderValue * seekBarResolution);

			var view = base.OnCreateDialogView();
			var seekBar = (SeekBar)view.FindViewById(Resource.Id.preferenceSlider);
			seekBar.Max = seekBarResolution;
			seekBar.Progress = sliderSeekBarValue;
			seekBar.SetOnSeekBarChangeListener(this);

			return view;
		}

		protected override void OnDialogClosed(bool positiveResult)
		{
			// Converts bar steps back to the 0..1 range; a bar at 37 gives 0.37.
			var newValue = ((float)sliderSeekBarValue / (float)seekBarResolution);
			if (positiveResult && CallChangeListener(newValue))
			{
				SetValue(newValue);
			}

			base.OnDialogClosed(positiveResult);
		}

		protected override Java.Lang.Object OnGetDefaultValue(TypedArray a, int index)
		{
			var value = a.GetFloat(index, 0);
			return value;
		}

		protected override void OnSetInitialValue(bool restoreValue, Java.Lang.Object defaultValue)
		{
			// On restore, reads the persisted float and falls back to the current value when none
			// is stored.
			SetValue(restoreValue ? GetPersistedFloat(sliderValue) : (float)defaultValue);
		}

		#endregion

		#region Private Methods

		private void Setup(Context context, IAttributeSet attrs)
		{
			DialogLayoutResource = Resource.Layout.pref_dialog_layout;
		}

		#endregion
	}
}
