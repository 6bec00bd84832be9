/*
 * Checkbox preference whose text can wrap. After the base class binds the row view, MakeMultiline
 * walks the view tree recursively and turns off single-line mode and ellipsizing on every TextView
 * it finds.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace DrabeLix.Droid.Controls
{
    [Android.Runtime.Register("drabelix.droid.controls.MultiLineCheckBoxPreference")]
    public class MultiLineCheckBoxPreference : Android.Preferences.CheckBoxPreference
    {
        public MultiLineCheckBoxPreference(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override void OnBindView(View view)
        {
            base.OnBindView(view);
            MakeMultiline(view);
        }

        private void MakeMultiline(View view)
        {
            // Groups are checked first, so only leaf views are changed; the check box itself is
            // among them, because it derives from TextView.
            if (view is ViewGroup)
            {
                var vg = view as ViewGroup;
                for (int index = 0; index < vg.ChildCount; index++)
                {
                    MakeMultiline(vg.GetChildAt(index));
                }
            }
            else if (view is TextView)
            {
                (view as TextView).SetSingleLine(false);
                (view as TextView).Ellipsize = null;
            }
        }
    }
}
