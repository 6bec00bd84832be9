using Android.Views;
using Android.Views.Animations;

namespace DrabeLix.Droid.Utils
{
    /// <summary>
    /// An animation that handles the resizing of a View's height.
    /// </summary>
    public class ResizeAnimation : Animation
    {
        private readonly int _newValue;
        private readonly int _initialValue;
        private readonly View _view;

        /// <summary>
        /// Initializes a new instance of the ResizeAnimation class.
        /// </summary>
        /// <param name="view">The View to animate.</param>
        /// <param name="newValue">The new value (a size, in pixels).</param>
        public ResizeAnimation(View view, int newValue)
        {
            _view = view;
            _newValue = newValue;
            // The start height is read once at construction, so a layout change made before the
            // animation starts is ignored.
            _initialValue = _view.LayoutParameters.Height;
        }

        ///<summary>
        /// Animates the dimensions of a View.
        ///</summary>
        ///<param name="interpolatedTime">Normalized time units to interpolate across.</param>
        ///<param name="t">Transformation being applied.</param>
        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            // Linear interpolation between start and target; for example 100 to 300 px at time
            // 0.25 gives 150 px.
            _view.LayoutParameters.Height = (int) (_initialValue + (_newValue - _initialValue)*interpolatedTime);
            _view.RequestLayout();
        }

        /// <summary>
        /// Indicates that this animation changes the bounds of the view.
        /// </summary>
        ///<returns>Always true</returns>
        public override bool WillChangeBounds()
        {
            // Returning true tells the animation framework that the bounds change each frame.
            return true;
        }
    }
}
