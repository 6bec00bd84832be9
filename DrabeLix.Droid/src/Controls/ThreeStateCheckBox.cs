/*
 * A checkbox that tracks a three-way SelectionState and draws the partial state with a separate
 * drawable while the check mark stays on. The State setter picks the drawable and Checked value
 * for the new state, suppresses its own OnCheckedChanged pass through ignoreCheckedChangeEvent,
 * and raises ValueChanged. User taps go to OnCheckedChanged, which maps the new check value onto a
 * state and also raises ValueChanged. Init runs from every constructor except the JNI one; it
 * registers the listener and sets the default drawables.
 */
namespace DrabeLix.Droid.Controls
{
	using System;
	using Android.Content;
	using Android.Runtime;
	using Android.Util;
	using Android.Widget;
	using DrabeLix.Common.Entities.Synchronization.Data;

	[Register("drabelix.droid.controls.ThreeStateCheckBox")]
	public class ThreeStateCheckBox : CheckBox, CompoundButton.IOnCheckedChangeListener
	{
		#region Private Fields

		private DrabeLix.Common.Entities.Synchronization.Data.SelectionState state;
		private int originalBackground;
		private int thirdStateDrawable;

		//private flag to ignore programmatic change of checked state,
		//in order to avoid state change to incorrect modes
		private volatile bool ignoreCheckedChangeEvent;

		#endregion

		public ThreeStateCheckBox(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public ThreeStateCheckBox(Context context)
			: base(context)
		{
			Init();
		}

		public ThreeStateCheckBox(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			Init();
		}

		public ThreeStateCheckBox(Context context, IAttributeSet attrs, int defStyle)
			: base(context, attrs, defStyle)
		{
			Init();
		}

		#region Public Events

		public event EventHandler ValueChanged;

		#endregion

		#region Public Properties

		public int OriginalBackground
		{
			get
			{
				return originalBackground;
			}
			set
			{
				originalBackground = value;
			}
		}

		public int ThirdStateDrawable
		{
			get
			{
				return thirdStateDrawable;
			}
			set
			{
				thirdStateDrawable = value;
			}
		}

		public DrabeLix.Common.Entities.Synchronization.Data.SelectionState State
		{
			get
			{
				return state;
			}

			set
			{
				state = value;
				int button = 0;
				bool isChecked = false;
				switch (state)
				{
					case DrabeLix.Common.Entities.Synchronization.Data.SelectionState.NotSelected:
						button = originalBackground;
						isChecked = false;
						break;
					case DrabeLix.Common.Entities.Synchronization.Data.SelectionState.Selected:
						button = originalBackground;
						isChecked = true;
						break;
					case DrabeLix.Common.Entities.Synchronization.Data.SelectionState.PartiallySelected:
						button = thirdStateDrawable;
						isChecked = true;
						break;
				}

				// A state outside the three cases, or a zero drawable, falls back to
				// originalBackground with the box unchecked.
				SetButtonDrawable(button != 0 ? button : originalBackground);
				ignoreCheckedChangeEvent = true;
				Checked = isChecked;
				ignoreCheckedChangeEvent = false;
				// Raised on every set, even when the state does not change.
				RiseValueChanged();
			}
		}

		#endregion

		#region Implementation of IOnCheckedChangeListener

		public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
		{
			if (ignoreCheckedChangeEvent)
			{
				return;
			}

			// With no third-state drawable, the box acts as a plain two-state checkbox.
			if (thirdStateDrawable == 0)
			{
				state = isChecked ? DrabeLix.Common.Entities.Synchronization.Data.SelectionState.Selected : DrabeLix.Common.Entities.Synchronization.Data.SelectionState.NotSelected;
			}
			else
			{
				// A tap on a checked box clears it from Selected, but moves it from
				// PartiallySelected to Selected. In the partial case, Checked = true re-enters
				// this method with isChecked true, which sets Selected and raises ValueChanged
				// before the outer pass raises it again.
				if (!isChecked)
				{
					if (state == DrabeLix.Common.Entities.Synchronization.Data.SelectionState.Selected)
					{
						state = DrabeLix.Common.Entities.Synchronization.Data.SelectionState.NotSelected;
						SetButtonDrawable(OriginalBackground);
						Checked = false;
					}
					else if (state == DrabeLix.Common.Entities.Synchronization.Data.SelectionState.PartiallySelected)
					{
						state = DrabeLix.Common.Entities.Synchronization.Data.SelectionState.Selected;
						Checked = true;
						SetButtonDrawable(OriginalBackground);
					}
				}
				else
				{
					state = DrabeLix.Common.Entities.Synchronization.Data.SelectionState.Selected;
				}
			}

			RiseValueChanged();
		}

		#endregion

		#region Overrides of CheckBox

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Detaches this object as its own checked-change listener before disposing.
				SetOnCheckedChangeListener(null);
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Private Methods

		private void RiseValueChanged()
		{
			ValueChanged?.Invoke(this, new EventArgs());
		}

		private void Init()
		{
			// Takes the starting state from whatever Checked value the base constructor left.
			if (Checked)
			{
				state = DrabeLix.Common.Entities.Synchronization.Data.SelectionState.Selected;
			}
			else
			{
				state = DrabeLix.Common.Entities.Synchronization.Data.SelectionState.NotSelected;
			}

			SetOnCheckedChangeListener(this);

			// The JNI constructor skips Init, so both drawables stay 0 and the listener stays
			// unregistered.
			ThirdStateDrawable = Resource.Drawable.checkbox_indeterminate_holo_dark;
			OriginalBackground = Resource.Drawable.checkbox_holo_dark;
		}

		#endregion
	}
}
