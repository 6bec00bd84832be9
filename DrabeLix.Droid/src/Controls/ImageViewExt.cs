/*
 * ImageView subclass that adds only a context constructor and no behavior.
 */
using Android.Content;
using Android.Graphics;
using Android.Widget;

namespace DrabeLix.Droid.Controls
{
	public class ImageViewExt : ImageView
	{
		public ImageViewExt(Context context) : base(context)
		{
		}
	}
}
