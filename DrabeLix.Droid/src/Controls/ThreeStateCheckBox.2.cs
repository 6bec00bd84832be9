/*
 * CheckBox with a three-valued state. Toggle flips between Checked and Unchecked. Every real state
 * change syncs the base checked flag, swaps in a state-specific button image and raises
 * ValueChanged. Indeterminate maps to an unchecked base flag, and Toggle leaves it as it is.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;

namespace DrabeLix.Droid.Controls
{
	public class ThreeStateCheckBox : CheckBox
	{
		/// <summary>
		/// Starts as Unchecked, matching the base checked flag.
		/// </summary>
		private CheckState _state = CheckState.Unchecked;

		public ThreeStateCheckBox(Context ctx) : base(ctx)
		{
		}

		public ThreeStateCheckBox(Context ctx, IAttributeSet attrs) : base(ctx, attrs)
		{
		}

		public ThreeStateCheckBox(Context ctx, IAttributeSet attrs, int defStyle) : base(ctx, attrs, defStyle)
		{
		}

		/// <summary>
		/// Gets the current state of the checkbox.
		/// </summary>
		public CheckState State { get { return _state; } }

		public override void Toggle()
		{
			switch (CheckState)
			{
				case CheckState.Checked:
					CheckState = CheckState.Unchecked;
					break;
				case CheckState.Unchecked:
					CheckState = CheckState.Checked;
					break;
				case CheckState.Indeterminate:
					break;
			}
		}

		private void SetCheckStateImage(CheckState state)
		{
			// Both arrays are indexed by the CheckState value, so their order must match the enum:
			// Checked 0, Unchecked 1, Indeterminate 2. All six bitmaps are decoded again on each
			// call.
			var normalDrawable = new Bitmap[]
			{
				 BitmapFactory.DecodeResource(Resources, Resource.Drawable.check_on_holo_dark),
				 BitmapFactory.DecodeResource(Resources, Resource.Drawable.check_off_holo),
				 BitmapFactory.DecodeResource(Resources, Resource.Drawable.indeterminate_holo_dark)
			};
			var disabledDrawable = new Bitmap[]
			{
				BitmapFactory.DecodeResource(Resources, Resource.Drawable.check_on_disable_holo),
				BitmapFactory.DecodeResource(Resources, Resource.Drawable.check_off_disable_holo_light),
				BitmapFactory.DecodeResource(Resources, Resource.Drawable.indeterminate_disable_holo)
			};

			var checkedDrawable = new StateListDrawable();
			checkedDrawable.AddState(new int[] { Android.Resource.Attribute.StateEnabled }, new BitmapDrawable(normalDrawable[(int)state]));
			// A negated attribute matches the not-enabled state, so the disabled image shows when
			// the box is disabled.
			checkedDrawable.AddState(new int[] { -Android.Resource.Attribute.StateEnabled }, new BitmapDrawable(disabledDrawable[(int)state]));

			SetButtonDrawable(checkedDrawable);
		}

		private CheckState CheckState
		{
			get { return _state; }
			set
			{
				// Assigning the current state does nothing, so there is no redundant image swap or
				// event.
				if (_state != value)
				{
					_state = value;
					switch (_state)
					{
						case CheckState.Checked:
							SetChecked(true);
							break;
						case CheckState.Unchecked:
							SetChecked(false);
							break;
						case CheckState.Indeterminate:
							SetChecked(false);
							break;
					}

					SetCheckStateImage(_state);

					OnValueChanged(EventArgs.Empty);
				}
			}
		}

		public event EventHandler ValueChanged;

		protected virtual void OnValueChanged(EventArgs e)
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, e);
			}
		}
	}

	/// <summary>
	/// The numeric values double as indexes into the image arrays in SetCheckStateImage.
	/// </summary>
	public enum CheckState
	{
		Checked = 0,
		Unchecked,
		Indeterminate
	}
}
