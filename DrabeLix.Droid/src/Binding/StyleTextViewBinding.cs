/*
 * One-way binding that underlines a TextView when the bound value converts to true and resets its
 * paint flags otherwise.
 */
using System;
using Android.Widget;
using Android.Graphics;
using Cirrious.MvvmCross.Binding.Interfaces;
using Cirrious.MvvmCross.Binding.Droid.Target;

namespace DrabeLix.Droid.Binding
{
	public class StyleTextViewBinding : MvxBaseAndroidTargetBinding
	{
		private readonly TextView textView;
		public StyleTextViewBinding(TextView textView)
		{
			this.textView = textView;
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
				return MvxBindingMode.OneWay;
			}
		}

		public override void SetValue(object value)
		{
			if (value != null && Convert.ToBoolean(value))
			{
				// Adds the underline bit to whatever flags are already set.
				this.textView.PaintFlags = this.textView.PaintFlags | PaintFlags.UnderlineText;
			}
			else
			{
				// Null or false replaces all flags with a fixed set, which drops underline along
				// with any other flag set earlier.
				this.textView.PaintFlags = PaintFlags.AntiAlias | PaintFlags.DevKernText | PaintFlags.EmbeddedBitmapText;
			}
		}
	}
}
