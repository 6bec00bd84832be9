/*
 * Runs paged and counted queries over the Employees table, narrowed by a text filter. Prepare only
 * stores the filter; GetEmployees and GetCount read it on every call, so both use whatever text
 * the last Prepare call left. Each query method builds its SQL, adds a where clause from
 * EmployeesLoadHelper.GetFilterQuery when the stored filter is non-empty, and binds @filter to
 * that text wrapped in percent signs. The query then runs while holding the shared DbLocker, on a
 * connection opened and disposed within the call.
 */
namespace DrabeLix.Common.Providers
{
    using System.Collections.Generic;
    using Managers;
    using Entities;
    using Utils;
    using System.Text;
    using System.Linq;

    public class FindEmployeeProvider : ManagerBase, IFindEmployeeProvider
    {
        /// <summary>
        /// Starts empty, so until Prepare receives non-empty text both queries run without a where
        /// clause.
        /// </summary>
        private string filter = string.Empty;

        public void Prepare(string filter)
        {
            this.filter = filter;
        }

        public List<Employee> GetEmployees(int offset, int count)
        {
            string parameterFilter = null;

            List<Employee> employeesList;

            var sqlCommand = new StringBuilder();
            sqlCommand.Append("select * from Employees ");

            // A null or empty filter adds no where clause; parameterFilter then stays null, so the
            // @filter binding below is skipped too.
            if (!string.IsNullOrEmpty(this.filter))
            {
                var filter = new StringBuilder("where ");
                parameterFilter = EmployeesLoadHelper.GetFilterQuery();
                if (!string.IsNullOrEmpty(parameterFilter))
                {
                    parameterFilter = string.Format(" {0}", parameterFilter);
                }

                filter.Append(parameterFilter);
                sqlCommand.Append(filter);
            }

            // Page bounds are formatted straight into the SQL: count 20 and offset 40 append ORDER
            // BY FullName ASC LIMIT 20 OFFSET 40.
            sqlCommand.AppendFormat(" ORDER BY FullName ASC LIMIT {0} OFFSET {1}", count, offset);

            lock (DbLocker)
            {
                using (var db = this.GetConnection())
                {
                    var cmd = db.CreateCommand(sqlCommand.ToString());

                    // Binds only when a filter clause was appended, so the parameter and the where
                    // clause always come or go together.
                    if (!string.IsNullOrEmpty(parameterFilter))
                    {
                        cmd.Bind("@filter", "%" + this.filter + "%");
                    }

                    employeesList = cmd.ExecuteQuery<Employee>().ToList();
                }
            }

            return employeesList;
        }

        public int GetCount()
        {
            var sql = new StringBuilder();
            sql.Append("select count(*) from Employees ");
            string parameterFilter = null;

            if (!string.IsNullOrEmpty(this.filter))
            {
                var filter = new StringBuilder("where ");
                parameterFilter = EmployeesLoadHelper.GetFilterQuery();

                if (!string.IsNullOrEmpty(parameterFilter))
                {
                    parameterFilter = string.Format(" {0}", parameterFilter);
                }

                filter.Append(parameterFilter);

                sql.Append(filter);
            }

            lock (DbLocker)
            {
                using (var db = this.GetConnection())
                {
                    var cmd = db.CreateCommand(sql.ToString());

                    if (!string.IsNullOrEmpty(parameterFilter))
                    {
                        cmd.Bind("@filter", "%" + this.filter + "%");
                    }

                    return DBValueToInt(cmd.ExecuteScalar<int>());
                }
            }
        }
    }
}
