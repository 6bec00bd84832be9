/*
 * Zero-based page arithmetic for paged lists.
 */
namespace DrabeLix.Core.Utils
{
	public static class PagingHelper
	{
		public static bool NextPageExist(int rowCount, int pageSize, int pageIndex)
		{
			return pageIndex < LastPageIndex(rowCount, pageSize);
		}

		public static bool PrevPageExist(int pageIndex)
		{
			return pageIndex > 0;
		}

		/// <summary>
		/// Gives ceil(rowCount / pageSize) - 1, or 0 when there are no rows: 25 rows of 10 give 2
		/// full pages plus a remainder, so 3 pages and index 2, while 20 rows give index 1. A
		/// non-positive pageSize returns 0 before the division.
		/// </summary>
		public static int LastPageIndex(int rowCount, int pageSize)
		{
			if (pageSize <= 0)
			{
				return 0;
			}

			var ret = rowCount / pageSize;
			ret = ((rowCount % pageSize) > 0) ? ret + 1 : ret;
			return ret == 0 ? 0 : ret - 1;
		}
	}
}
