/*
 * These private methods are not called anywhere in the class and only touch View.Visibility,
 * View.Click and RelativeLayout.Click, so those members stay referenced in the assembly.
 */
using Android.Views;
using Android.Widget;

namespace DrabeLix.Droid
{
    class LinkerIncludePlease
    {
        void IncludeVisibility(View widget)
        {
            widget.Visibility = widget.Visibility + 1;
        }

        void IncludeClick(View widget)
        {
            widget.Click += delegate { };
        }

        void IncludeRelativeLayout(RelativeLayout relativeLayout)
        {
            relativeLayout.Click += delegate { };
        }
    }
}
