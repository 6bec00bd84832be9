namespace DrabeLix.Common.Utils
{
	/// <summary>
	/// Holds asset paging state and derives first and last page flags from counts and a page size.
	/// </summary>
	public class PaginationInfo
	{
		public int TotalAssets { get; set; }
		public int CurrentAssetsCount { get; set; }
		public int CurrentPageNumber { get; set; }
		public string FilterText { get; set; }
		public int LocationId { get; set; }
		public string SortOrder { get; set; }

		public bool IsLastPage { get { return TotalAssets <= CurrentAssetsCount; } }
		public bool IsLastToPrevPage
		{
			get
			{
				// For example, 120 total, 100 loaded and a size of 50 gives true.
				return TotalAssets > CurrentAssetsCount &&
						!(TotalAssets > CurrentAssetsCount + PaginationSize);
			}
		}
		public bool IsFirstPage { get { return CurrentPageNumber <= 0; } }
		public bool IsNextToFirstPage { get { return CurrentPageNumber == 1; } }

		/// <summary>
		/// This value is static, so one size is shared by all instances and subclasses.
		/// </summary>
		public static int PaginationSize { get; set; }
	}
}
