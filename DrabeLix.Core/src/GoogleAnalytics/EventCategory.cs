namespace DrabeLix.Core.GoogleAnalytics
{
	/// <summary>
	/// Category labels for analytics events; renaming one changes how past events are grouped.
	/// </summary>
	public class EventCategory
	{
		/// <summary>
		/// Event category for the UI Action.
		/// </summary>
		public const string UiAction = "UI Action";
	}
}
