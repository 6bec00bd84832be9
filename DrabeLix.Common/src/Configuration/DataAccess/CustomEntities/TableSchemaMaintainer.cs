/*
 * Adds each required column the table lacks, matching names without regard to case, and wraps the
 * additions in the before and after scripts. The before script runs once, just ahead of the first
 * addition, and the after script runs once at the end. Neither script runs if nothing was missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DrabeLix.Common.Managers;


namespace DrabeLix.Common.Configuration.DataAccess.CustomEntities
{
  public class TableSchemaMaintainer
  {
    public void MaintainSchema(string tableName, List<DatabaseColumn> requiredColumns, string beforeUpdateScript, string afterUpdateScript)
    {
      DatabaseManager databaseManager = new DatabaseManager();

      List<DatabaseColumn> tableColumns = databaseManager.GetTableColumns(tableName);
      bool columnsWereModified = false;

      foreach (DatabaseColumn requiredColumn in requiredColumns)
      {
        // True when no existing column has this name; with an empty column list All returns true,
        // so every required column is added.
        bool requireColumnExists = tableColumns.All(c => c.ColumnName.ToUpper() != requiredColumn.ColumnName.ToUpper());

        if (requireColumnExists)
        {
          if (!columnsWereModified)
          {
            databaseManager.ExecuteScript(beforeUpdateScript);
            columnsWereModified = true;
          }

          databaseManager.AddColumn(requiredColumn.TableName, requiredColumn.ColumnName, requiredColumn.ColumnType);
          // Each added column is also added to AssociatedAssets with the same name and type,
          // without checking that table's own columns.
          databaseManager.AddColumn("AssociatedAssets", requiredColumn.ColumnName, requiredColumn.ColumnType);
        }
      }

      if (columnsWereModified)
      {
        databaseManager.ExecuteScript(afterUpdateScript);
      }

    }
  }
}
