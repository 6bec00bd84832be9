/*
 * Replaces every occurrence of a placeholder name in a SQLite command's text with the values
 * joined by a separator.
 */
using Cirrious.MvvmCross.Plugins.Sqlite;
using System.Collections.Generic;

namespace DrabeLix.Common.Extensions
{
  public static class SqlCommandExtension
  {
    public static void BindArray<T>(this ISQLiteCommand cmd, string paramName, IEnumerable<T> values, string separator = ",")
    {
      // With values 1, 2, 3, the text "IN (@ids)" becomes "IN (1,2,3)"; each value is inserted as
      // its ToString text.
      cmd.CommandText = cmd.CommandText.Replace(paramName, string.Join<T>(separator, values));
    }
  }
}
