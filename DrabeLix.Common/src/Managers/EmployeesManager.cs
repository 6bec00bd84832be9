/*
 * Reads and replaces rows of the Employees table. Each read takes DbLocker and uses a short-lived
 * connection. ApplyIncrementalChanges instead works on a connection from the caller that already
 * has a second database attached as inc_db.
 */
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Configuration.Enums;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Extensions;
using DrabeLix.Plugins.AsTagReader;

namespace DrabeLix.Common.Managers
{
    public class EmployeesManager : ManagerBase
    {
        public Employee GetById(int id)
        {
            Employee Result;
            lock (DbLocker)
            {
                using (var db = GetConnection())
                {
                    // FirstOrDefault runs inside the using block, so the row is read before the
                    // connection is disposed. It yields null when no row has that ID.
                    Result = db.CreateCommand(string.Format("select * from Employees where ID = {0}", id))
                                    .ExecuteDeferredQuery<Employee>().FirstOrDefault();
                }
            }
            
            return Result;
        }

        public List<Employee> GetAll()
        {
            List<Employee> Result;
            lock (DbLocker)
            {
                using (var db = GetConnection())
                {
                    // ToList reads every row before the connection is disposed.
                    Result = db.CreateCommand("select * from Employees")
                                    .ExecuteDeferredQuery<Employee>().ToList();
                }
            }
            return Result;
        }

        public List<Employee> GetByPattern(string pattern)
        {
            List<Employee> Result;
            lock (DbLocker)
            {
                using (var db = GetConnection())
                {
                    // The pattern is bound as a parameter and wrapped in %, so "ann" matches any
                    // FullName that contains ann. An empty pattern gives "%%", which matches every
                    // non-null name.
                    Result = db.CreateCommand("select * from Employees where FullName LIKE ?", "%" + pattern + "%")
                                .ExecuteDeferredQuery<Employee>().ToList();
                }
            }

            return Result;
        }

        public void Clean()
        {
            lock (DbLocker)
            {
                using (var db = GetConnection())
                {
                    var command = "delete from Employees"; // remove all items from db
                    db.CreateCommand(command).ExecuteNonQuery();
                }
            }
        }

        public void ApplyIncrementalChanges(ISQLiteConnection connection)
        {
            // Takes no lock and opens no connection, so the caller must pass a connection where
            // AttachDatabase attached the incoming file as inc_db. INSERT OR REPLACE copies ID and
            // FullName, and replaces any existing row that clashes on a unique key instead of
            // failing.
            var sqlcmd = @"INSERT OR REPLACE INTO Employees 
(ID, FullName) 
SELECT 
ID, FullName
FROM inc_db.Employees";

            connection.CreateCommand(sqlcmd).ExecuteNonQuery();
        }

        #region Constructor

        public EmployeesManager()
        {
        }

        #endregion
    }
}
