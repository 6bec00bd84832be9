/*
 * Tracks paging over locations and derives first and last page flags. The page size comes from
 * application configuration, with a default of 50.
 */
using DrabeLix.Common.Configuration;

namespace DrabeLix.Common.Utils
{
	public class LocationPaginationInfo
	{
		private int paginationSize;

		public int TotalLocations { get; set; }
		public int CurrentLocationsCount { get; set; }
		public int CurrentPageNumber { get; set; }
		public int PaginationSize
		{
			get
			{
				// The page size is read lazily and cached. A missing, unparsable or zero setting
				// falls back to 50.
				if (paginationSize == 0)
				{
					int.TryParse(ConfigurationManager.Instance.ApplicationConfiguration.PaginationSize, out paginationSize);
				}

				if (paginationSize == 0)
				{
					paginationSize = 50;
				}

				return paginationSize;
			}
		}
		public void SetMaxPageSize()
		{
			// This size stays in effect until ResetPageSize. That method clears the cache, so the
			// next read goes back to configuration.
			this.paginationSize = 5000;
		}
		public void ResetPageSize()
		{
			this.paginationSize = 0;
		}
		public bool IsLastPage { get { return TotalLocations <= CurrentLocationsCount; } }
		public bool IsLastToPrevPage
		{
			get
			{
				// For example, 120 total, 100 loaded and a size of 50 gives true. With 200 total,
				// more than one page remains, so it gives false.
				return TotalLocations > CurrentLocationsCount &&
						!(TotalLocations > CurrentLocationsCount + PaginationSize);
			}
		}
		public bool IsFirstPage { get { return CurrentPageNumber <= 0; } }
		public bool IsNextToFirstPage { get { return CurrentPageNumber == 1; } }

	}
}
