/*
 * Database row for reader settings that adds an auto-increment ID and a ReaderType column to
 * ReaderSettingsBase. Equality requires both the base comparison and the same ID.
 */
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Entities.Devices;

namespace DrabeLix.Common.Entities
{
    [Table("ReaderSettings")]
    [SQLite.Table("ReaderSettings")]
    public class ReaderSettings : ReaderSettingsBase, IBusinessEntity
    {
        private int id;

        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        [PrimaryKey, AutoIncrement]
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        [Column("ReaderType")]
        [SQLite.Column("ReaderType")]
        public ReaderType ReaderType { get; set; }

        /// <summary>
        /// Returns true for the same reference. Otherwise obj must be a ReaderSettings, pass
        /// base.Equals and have the same id, so two otherwise identical settings with different ids
        /// are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (!(obj is ReaderSettings))
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            return id == (obj as ReaderSettings).id;
        }

        /// <summary>
        /// Combines the base hash with 29 times the id, which matches Equals, since Equals also
        /// requires the same id.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() + 29 * this.id;
        }
    }
}
