/*
 * Two-way binding target for ThreeStateCheckBox. The constructor subscribes to the control's
 * ValueChanged event, and each change pushes the control's current State back to the bound source.
 * Disposing removes the handler.
 */
using System.Reflection;
using DrabeLix.Droid.Controls;
using Android.Widget;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Bindings.Target;
using Cirrious.MvvmCross.Binding.Interfaces;
using Cirrious.MvvmCross.Interfaces.Platform.Diagnostics;

namespace DrabeLix.Droid.Binding
{
	public class MvxThreeStateCheckBoxTargetBinging : MvxPropertyInfoTargetBinding<ThreeStateCheckBox>
	{
		public MvxThreeStateCheckBoxTargetBinging(object target, PropertyInfo targetPropertyInfo)
			: base(target, targetPropertyInfo)
		{
			var view = View;
			// With no ThreeStateCheckBox target, the binding only logs a trace error and never
			// listens for changes.
			if (view == null)
			{
				MvxBindingTrace.Trace(MvxTraceLevel.Error, "Error - compoundButton is null in MvxThreeStateCheckBoxTargetBinging");
				return;
			}
			view.ValueChanged += CompoundButtonOnCheckedChange;
		}

		public override MvxBindingMode DefaultMode
		{
			get { return MvxBindingMode.TwoWay; }
		}

		protected override void Dispose(bool isDisposing)
		{
			base.Dispose(isDisposing);
			if (isDisposing)
			{
				var view = View;
				// Removing the handler keeps the control's event from calling into a disposed
				// binding.
				if (view != null)
					view.ValueChanged -= CompoundButtonOnCheckedChange;
			}
		}

		private void CompoundButtonOnCheckedChange(object sender, System.EventArgs eventArgs)
		{
			FireValueChanged(View.State);
		}
	}
}
