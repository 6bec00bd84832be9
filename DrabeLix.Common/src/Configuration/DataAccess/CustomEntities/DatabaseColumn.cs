using System;

using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Configuration.DataAccess.CustomEntities
{
  public class DatabaseColumn
  {
    private string tableName;
    private string columnName;
    private string columnType;

    public DatabaseColumn()
    {
    }

    public DatabaseColumn(string tableName, string columnName, string columnType)
    {
      this.tableName = tableName;
      this.columnName = columnName;
      this.columnType = columnType;
    }

    public string TableName
    {
      get { return tableName; }
      set { tableName = value; }
    }

    /// <summary>
    /// Each mapped property carries both attribute types with the same name, so either mapper binds
    /// the same result column.
    /// </summary>
    [SQLite.Column("name")]
    [Column("name")]
    public string ColumnName
    {
      get { return columnName; }
      set { columnName = value; }
    }

    [Column("type")]
    [SQLite.Column("type")]
    public string ColumnType
    {
      get { return columnType; }
      set { columnType = value; }
    }

    [SQLite.Column("cid")]
    [Column("cid")]
    public int Id { get; set; }

    [SQLite.Column("notnull")]
    [Column("notnull")]
    public bool NotNull { get; set; }

    [Column("dflt_value")]
    [SQLite.Column("dflt_value")]
    public string DefaultValue { get; set; }

    [SQLite.Column("pk")]
    [Column("pk")]
    public bool IsPrimaryKey { get; set; }

    /// <summary>
    /// Equality compares only table name, column name and type, case-sensitively; Id, NotNull,
    /// DefaultValue and IsPrimaryKey are ignored.
    /// </summary>
    public override bool Equals(Object obj)
    {
      if (this == obj)
        return true;

      DatabaseColumn databaseColumn = obj as DatabaseColumn;
      if (databaseColumn == null)
        return false;

      if (!Object.Equals(tableName, databaseColumn.tableName))
        return false;
      if (!Object.Equals(columnName, databaseColumn.columnName))
        return false;
      if (!Object.Equals(columnType, databaseColumn.columnType))
        return false;
      return true;
    }

    public override int GetHashCode()
    {
      int result = tableName != null ? tableName.GetHashCode() : 0;
      // Combines the same three fields that Equals uses, multiplying by 29 between them, so equal
      // columns hash equally; a null field contributes 0.
      result = 29 * result + (columnName != null ? columnName.GetHashCode() : 0);
      result = 29 * result + (columnType != null ? columnType.GetHashCode() : 0);
      return result;
    }
  }
}
