/*
 * Binds a boolean source value to a Button's Enabled flag. SetValue unboxes the incoming value
 * straight to bool, so a null or non-bool value throws InvalidCastException.
 */
using System;
using Android.Graphics;
using Android.Widget;
using Android.Content;
using Cirrious.MvvmCross.Binding.Interfaces;
using Cirrious.MvvmCross.Binding.Droid.Target;

namespace DrabeLix.Droid.Binding
{
	public class EnabledButtonBinding : MvxBaseAndroidTargetBinding
	{
		private readonly Button button;
		public EnabledButtonBinding(Button button)
		{
			this.button = button;
		}

		public override Type TargetType
		{
			get
			{
				return typeof(bool);
			}
		}

		public override MvxBindingMode DefaultMode
		{
			get
			{
				return MvxBindingMode.TwoWay;
			}
		}

		public override void SetValue(object value)
		{
			bool isEnabled = (bool)value;
			this.button.Enabled = isEnabled;
		}
	}
}
