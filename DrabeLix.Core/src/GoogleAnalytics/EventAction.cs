namespace DrabeLix.Core.GoogleAnalytics
{
	/// <summary>
	/// Action labels sent with analytics events; renaming a label splits the reports between the
	/// old and new text.
	/// </summary>
	public class EventAction
	{
		/// <summary>
		/// Event Aciton for the button press.
		/// </summary>
		public const string ButtonPress = "Button press";

		/// <summary>
		/// Event Aciton for the link press.
		/// </summary>
		public const string LinkPress = "Link press";

		/// <summary>
		/// Event Aciton for the swipe panel menu item click.
		/// </summary>
		public const string SwipePanelMenuItemClick = "Swipe Panel menu item click";

		/// <summary>
		/// Event Aciton for the alert dialog choice.
		/// </summary>
		public const string AlertDialogChoice = "Alert dialog choice";

		/// <summary>
		/// Event Aciton for the field press.
		/// </summary>
		public const string FieldPress = "Field press";

		/// <summary>
		/// Event Aciton for the Google Map info window click.
		/// </summary>
		public const string MapInfoWindowClick = "Google Map info window click";

		/// <summary>
		/// Event Aciton for the Google Map cluster click.
		/// </summary>
		public const string MapClusterClick = "Google Map cluster click";

		/// <summary>
		/// Event action for the list item click.
		/// </summary>
		public const string ListItemClick = "List item click";

		/// <summary>
		/// Event action for the list item long click.
		/// </summary>
		public const string ListItemLongClick = "List item long click";

		/// <summary>
		/// Event Action for the touch.
		/// </summary>
		public const string Touch = "Touch";

		/// <summary>
		/// Event Action for the swipe.
		/// </summary>
		public const string Swipe = "Swipe";

		/// <summary>
		/// Event action for the post item click.
		/// </summary>
		public const string PostItemClick = "Post Item Click";
	}
}
