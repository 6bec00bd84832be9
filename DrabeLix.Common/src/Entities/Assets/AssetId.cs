using System;

namespace DrabeLix.Common.Entities.Assets
{
    /// <summary>
    /// AssetId
    /// </summary>
    public class AssetId
    {
        /// <summary>
        /// Numeric Id
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Guid Id
        /// </summary>
        public Guid GuidID { get; set; }
    }
}
