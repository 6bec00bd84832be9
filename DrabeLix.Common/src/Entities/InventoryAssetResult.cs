namespace DrabeLix.Common.Entities
{
    /// <summary>
    /// Represents a result of inventory asset.
    /// </summary>
    public class InventoryAssetResult
    {
        /// <summary>
        /// Gets or sets a value to indicated wheter an inventory asset request was successfully applied.
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Gets or sets a localized text explained meaning of the inventory asset result.
        /// </summary>
        public string Message { get; set; }
    }
}
