namespace DrabeLix.Plugins.GoogleAnalytics
{
    /// <summary>
    /// Analytics tracking: sessions, screen views, sign-ins and UI events.
    /// </summary>
    public interface ITracker
    {
        void Initialize(object appContext, string trackingId);

        void SessionBegin(string screenName);

        void SessionEnd();

        void ViewStart(object view, string screenName = null);

        void ViewStop(object view);

        void TrackUserSignIn(string customerName, int userId, string userName);

        void TrackEvent(string eventCategory, string eventAction, string eventLabel);
    }
}
