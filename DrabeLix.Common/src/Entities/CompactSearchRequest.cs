namespace DrabeLix.Common.Entities
{
    /// <summary>
    /// Represents a message to request an assets per search criteria.
    /// </summary>
    public class CompactSearchRequest
    {
        /// <summary>
        /// Parameterless constructor needed for serialization.
        /// </summary>
        public CompactSearchRequest()
		{			
		}

        /// <summary>
        /// Creates a new class instance.
        /// </summary>
        /// <param name="filter">Represents a text of search query.</param>
        /// <param name="resultLimit">Represents a maximum number of items to return in search results.</param>
        /// <param name="locationId">Represents a location to search over.</param>
        public CompactSearchRequest(string filter, int resultLimit, int locationId)
        {
            Filter = filter;
            ResultLimit = resultLimit;
            LocationId = locationId;
        }

        /// <summary>
        /// Gets or sets a text of search query.
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// Gets or sets a maximum number of items to return in search results.
        /// Value of 0 means "unlimited".
        /// </summary>
        public int ResultLimit { get; set; }
        
        /// <summary>
        /// Gets or sets a location to search over.
        /// </summary>
        public int LocationId { get; set; }

    }
}
