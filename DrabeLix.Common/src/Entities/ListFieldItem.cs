/*
 * One entry of a named list, with a title, a description and an Id mapped to the ID column. The
 * parameterless constructor gives Id 0 and empty strings.
 */
using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Entities
{
    public class ListFieldItem
    {
        public ListFieldItem()
            : this(0, string.Empty, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// The parameter order is id, list name, title, description, which differs from the
        /// property order.
        /// </summary>
        public ListFieldItem(int id, string listName, string title, string decription)
        {
            Id = id;
            Description = decription;
            Title = title;
            ListName = listName;
        }

        public string Title { get; set; }

        public string ListName { get; set; }

        public string Description { get; set; }

        [Column("ID")]
        [SQLite.Column("ID")]
        public int Id { get; set; }
    }
}
