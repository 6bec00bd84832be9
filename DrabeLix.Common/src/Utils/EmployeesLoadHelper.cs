using System.Text;

namespace DrabeLix.Common.Utils
{
	/// <summary>
	/// Builds a SQLite WHERE fragment that matches FullName case-insensitively against a LIKE
	/// pattern bound as a parameter.
	/// </summary>
	public static class EmployeesLoadHelper
	{
		/// <summary>
		/// The caller must bind a parameter with exactly this name, holding the LIKE pattern, when
		/// running the query.
		/// </summary>
		public const string FilterText = "@filter";

		public static string GetFilterQuery()
		{
			var filterQuery = new StringBuilder();
			filterQuery.AppendFormat("[{0}] LIKE ({1}) COLLATE NOCASE ", "FullName", FilterText);
			return filterQuery.ToString();
		}

	}
}
