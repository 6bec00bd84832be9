/*
 * Builds parameterized insert and update statements for the Locations table from a dynamic
 * location configuration, all inside the constructor. Each configured field's column, parameter
 * and assignment is appended after a fixed set of columns. Unlike the asset update, the update
 * template ends with "where ID = @ID". ID is therefore matched rather than set, and the configured
 * assignments are spliced in before that clause.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using DrabeLix.Common.Configuration.DataAccess.CustomEntities;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.Managers;

namespace DrabeLix.Common.Configuration.DataAccess
{
    public class LocationContextBuilder
    {
        private string insertSql;
        private string updateSql;

        private const string InsertSqlTemplate = @"insert into Locations 
(ID, Name, CompactTitle, ParentID, Level, Upc, Epc, VatBeaconID, IsLeaf, IsWarehouse,
Visible, SyncState, UnAssociatedAssetsCount, TotalAssetsCount, SortOrder, VatLatitude, VatLongitude [Columns]) 
values (@ID, @Name, @CompactTitle, @ParentID, @Level, @Upc, @Epc, @VatBeaconID, @IsLeaf, @IsWarehouse, @Visible, @SyncState, 
@UnAssociatedAssetsCount, @TotalAssetsCount, @SortOrder, @VatLatitude, @VatLongitude [Parameters])";

        private const string UpdateSqlTemplate = @"update [TableName] set Name = @Name, CompactTitle = @CompactTitle, ParentID = @ParentID,
Level = @Level, Upc = @Upc, Epc = @Epc, VatBeaconID = @VatBeaconID, IsLeaf = @IsLeaf, IsWarehouse = @IsWarehouse,
Visible = @Visible, SyncState = @SyncState, UnAssociatedAssetsCount = @UnAssociatedAssetsCount, 
TotalAssetsCount = @TotalAssetsCount, SortOrder = @SortOrder, VatLatitude = @VatLatitude, VatLongitude = @VatLongitude [ColumnsValues] where ID = @ID";

        public LocationContextBuilder(DynamicLocationConfiguration locationConfiguration, List<string> capabilities)
        {
            BuildSqlStrings(locationConfiguration);
        }

        private void BuildSqlStrings(DynamicLocationConfiguration locationConfiguration)
        {
            StringBuilder colWriter = new StringBuilder();
            StringBuilder parWriter = new StringBuilder();
            StringBuilder updCols = new StringBuilder();

            foreach (var field in locationConfiguration.Fields)
            {
                // Fields with this column are excluded from the column, parameter and assignment
                // lists alike.
                if (field.Column == "GpsDeviceID")
                    continue;

                // Each fragment carries its own leading comma, which is why the templates have no
                // comma before their markers. The column and parameter lists are built in the same
                // order so the values line up.
                colWriter.Append(string.Format(",[{0}]", field.Column));
                parWriter.Append(string.Format(",@{0}", field.Column));
                updCols.Append(string.Format(",[{0}]=@{0}", field.Column));
            }

            // Only the insert template is filtered for missing table columns. The update template
            // is used unchanged.
            var strBuilder = new StringBuilder(RemoveNotExisingColumnsFromQuery(InsertSqlTemplate));
            strBuilder.Replace("[Columns]", colWriter.ToString());
            strBuilder.Replace("[Parameters]", parWriter.ToString());
            this.insertSql = strBuilder.ToString().Replace("[TableName]", "Locations");

            var strUpdateSqlBuilder = new StringBuilder(UpdateSqlTemplate);
            strUpdateSqlBuilder.Replace("[ColumnsValues]", updCols.ToString());
            // "[TableName]" in the update template becomes "Locations".
            this.updateSql = strUpdateSqlBuilder.ToString().Replace("[TableName]", "Locations");


        }

        /// <summary>
        /// Gets list of column names from given sql and removes those which column names don't exist in database.
        /// </summary>
        /// <param name="query">Sql for Locations</param>
        private string RemoveNotExisingColumnsFromQuery(string query)
        {
            /* The goal here is to remove columns which are not present in the database table.
             */
            List<string> availableColumns = new List<string>();
            var result = query;

            var databaseManager = new DatabaseManager();
            var columns = databaseManager.GetTableColumns("locations");

            foreach (var column in availableColumns)
            {
                // Matches an optional "@", the name, trailing whitespace and one optional comma,
                // ignoring case. One Replace therefore covers both the column list and the values
                // list.
                var columnRegEx = new Regex(string.Format(@"[@]?{0}\s*,?", column), RegexOptions.IgnoreCase);
                // A name is treated as missing only if no column of "locations" matches it,
                // ignoring case. NotExistingLocationColumns stays null until the first such name
                // is found.
                if (columns.All(c => c.ColumnName.ToUpper() != column.ToUpper()))
                {
                    if (this.NotExistingLocationColumns == null)
                        this.NotExistingLocationColumns = new List<string>();

                    this.NotExistingLocationColumns.Add(column);
                    result = columnRegEx.Replace(result, string.Empty);
                }
            }

            return result;
        }

        public string InsertSql { get { return this.insertSql; } }
        public string UpdateSql { get { return this.updateSql; } }
        public List<string> NotExistingLocationColumns { get; private set; }
    }
}
