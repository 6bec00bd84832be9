using Android.Views;

namespace DrabeLix.Droid.Views
{
    /// <summary>
    /// A screen whose gesture detector also receives the touches that its child views consume.
    /// </summary>
    public interface IGestureDetectorView
    {
        GestureDetector GestureDetector { get; }
    }
}
