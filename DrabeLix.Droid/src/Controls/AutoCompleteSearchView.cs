using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace DrabeLix.Droid.Controls
{
	/// <summary>
	/// Search text box of the search bars; the screens read its Text and handle its editor action.
	/// </summary>
	[Register("drabelix.droid.controls.AutoCompleteSearchView")]
	public class AutoCompleteSearchView : EditText
	{
		public AutoCompleteSearchView(Context context) : base(context)
		{
		}

		public AutoCompleteSearchView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}
}
