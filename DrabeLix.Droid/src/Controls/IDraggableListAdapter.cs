using Android.Widget;

namespace DrabeLix.Droid.Controls
{
	/// <summary>
	/// List adapter used for a draggable list that needs to swap items.
	/// </summary>
	public interface IDraggableListAdapter
	{
		/// <summary>
		/// Position of the cell currently being moved.
		/// </summary>
		int mMobileCellPosition { get; set; }

		/// <summary>
		/// Swaps two items in the adapter.
		/// </summary>
		/// <param name="from">The first item.</param>
		/// <param name="to">The second item.</param>
		void SwapItems(int from, int to);
	}
}
