using System;
using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Entities
{
    /// <summary>
    /// Saved view state used to restore a screen, including whether an inventory was in progress.
    /// </summary>
    [SQLite.Table("PreloadedViewModelData")]
    [Table("PreloadedViewModelData")]
    public class PreloadedViewModelData : IBusinessEntity
    {
        /// <inheritdoc />
        /// <summary>
        /// Gets or sets the PreloadedViewModelData identifier in the database.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        /// <summary>
        /// Represents current filter.
        /// </summary>
        /// <value>
        /// The filter.
        /// </value>
        public string Filter { get; set; }
        
        public int RootLocationId { get; set; }
        
        public int SelectedLocationId { get; set; }

        /// <summary>
        /// Read together with InventoryStartDate, which is meaningful only once an inventory has
        /// started.
        /// </summary>
        public bool InventoryWasStarted { get; set; }

        public DateTime InventoryStartDate { get; set; }
        
    }
}
