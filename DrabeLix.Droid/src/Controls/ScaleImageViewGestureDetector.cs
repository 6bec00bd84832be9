/*
 * Gesture listener for a ScaleImageView: a double tap zooms to the maximum at the tap point,
 * truncated to whole pixels, and then calls Cutting.
 */
using Android.Views;

namespace DrabeLix.Droid.Controls
{
    public class ScaleImageViewGestureDetector : GestureDetector.SimpleOnGestureListener
    {
        private readonly ScaleImageView scaleImageView;

        public ScaleImageViewGestureDetector(ScaleImageView imageView)
        {
            scaleImageView = imageView;
        }

        /// <summary>
        /// Returning true keeps the detector tracking the gesture, so double taps can be detected.
        /// </summary>
        public override bool OnDown(MotionEvent motionEvent)
        {
            return true;
        }

        public override bool OnDoubleTap(MotionEvent motionEvent)
        {
            scaleImageView.MaxZoomTo((int)motionEvent.GetX(), (int)motionEvent.GetY());
            scaleImageView.Cutting();
            return true;
        }
    }
}
