/*
 * SQLite row in the DashboardSetting table recording, per customer name and user, whether a
 * dashboard of a given type is expanded.
 */
using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Entities
{
  [Table("DashboardSetting")]
  public class DashboardSetting : IBusinessEntity
  {
    public static readonly bool DefaultExpandedState = false;

    /// <summary>
    /// Rows start collapsed, because DefaultExpandedState is false.
    /// </summary>
    public DashboardSetting()
    {
      Expanded = DefaultExpandedState;
    }

    #region Public Properties

    [PrimaryKey, AutoIncrement]
    public int ID { get; set; }
    public string CustomerName { get; set; }
    public int UserID { get; set; }

    public int DashboardID { get; set; }

    public bool Expanded { get; set; }

    public int DashboardType { get; set; }

    #endregion
  }
}
