/*
 * Builds the parameterized insert and update statements for the Assets table from a dynamic asset
 * configuration. The constructor runs BuildSqlStrings once. That method appends one column, one
 * parameter and one assignment per configured field to fixed templates. It also takes the
 * associated-asset statements from InsertAssociatedAssetSqlBuilder and
 * UpdateAssociatedAssetSqlBuilder. The results are exposed only through read-only properties. The
 * insert template first passes through RemoveNotExisingColumnsFromQuery, which reads the columns
 * of the assets table.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DrabeLix.Common.Configuration.DataAccess.CustomEntities;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Managers;

namespace DrabeLix.Common.Configuration.DataAccess
{
    public class AssetContextBuilder
    {

        /// <summary>
        /// The "[Columns]" and "[Parameters]" markers follow Visible with no comma, because each
        /// appended fragment starts with its own comma. The two lists must keep the same order so
        /// that each value lines up with its column.
        /// </summary>
        private const string InsertSqlTemplate = @"insert into Assets 
(ID,  LocationID, OccuredDateTime, ExpirationOccurence, RenewalDueDate, 
RenewalOccurence, MaximumNumberOfRenewals, RenewalCountdown, IsMoveable, ContainerID, 
ContainerDetailsID, IsContainer, IsForUpdateStaffID, IsForUpdate, IsTransient, IsWoriking, 
DueForStocktaking, ActiveStaffID, AssetName, AssetDescription, SyncState, 
NameFormat, Visible[Columns]) 
values (@ID, @LocationID, @OccuredDateTime, @ExpirationOccurence, @RenewalDueDate, 
@RenewalOccurence, @MaximumNumberOfRenewals, @RenewalCountdown, @IsMoveable, @ContainerID,
@ContainerDetailsID, @IsContainer, @IsForUpdateStaffID, @IsForUpdate, @IsTransient, @IsWoriking,
@DueForStocktaking, @ActiveStaffID, @AssetName, @AssetDescription, @SyncState,
@NameFormat, @Visible [Parameters])";

        private const string UpdateSqlTemplate = @"update [TableName] set ID = @ID, LocationID = @LocationID, OccuredDateTime = @OccuredDateTime, 
ExpirationOccurence = @ExpirationOccurence, RenewalDueDate = @RenewalDueDate, 
RenewalOccurence = @RenewalOccurence, MaximumNumberOfRenewals = @MaximumNumberOfRenewals, 
RenewalCountdown = @RenewalCountdown, IsMoveable = @IsMoveable, ContainerID = @ContainerID,
ContainerDetailsID = @ContainerDetailsID, IsContainer = @IsContainer, IsForUpdateStaffID = @IsForUpdateStaffID,
IsForUpdate = @IsForUpdate, IsTransient = @IsTransient, IsWoriking = @IsWoriking, 
DueForStocktaking = @DueForStocktaking, ActiveStaffID = @ActiveStaffID, 
AssetName = @AssetName, AssetDescription = @AssetDescription, SyncState = @SyncState, 
NameFormat = @NameFormat, Visible = @Visible[ColumnsValues]";

        private string insertSql; //Insert for Assets
        private string updateSql; //Update for Assets
        private string insertAssociatedAssetsSql;
        private string updateAssociatedAssetsSql;
        private string nameFormat;

        /// <summary>
        /// Writes down first field in format. Used by GetExpectedWarrantyCondition and SetNotification methods.
        /// </summary>
        private string firstFieldInNameFormat;

        /// <summary>
        /// All SQL is produced here in the constructor, so the properties are filled as soon as the
        /// object exists.
        /// </summary>
        public AssetContextBuilder(DynamicAssetConfiguration assetConfiguration, List<string> capabilities)
        {
            BuildSqlStrings(assetConfiguration);
        }

        private void BuildSqlStrings(DynamicAssetConfiguration assetConfiguration)
        {
            StringBuilder colWriter = new StringBuilder();
            StringBuilder parWriter = new StringBuilder();
            StringBuilder updCols = new StringBuilder();

            foreach (var field in assetConfiguration.Fields)
            {
                // Fields whose column is GpsDeviceID are left out of all three lists, so these
                // statements never write that column.
                if (field.Column == ColumnNames.GpsDeviceID)
                    continue;

                // For fields Color and Size the loop yields ",[Color],[Size]", ",@Color,@Size" and
                // ",[Color]=@Color,[Size]=@Size". The insert then reads "... NameFormat,
                // Visible,[Color],[Size]) values (..., @NameFormat, @Visible ,@Color,@Size)".
                colWriter.Append(string.Format(",[{0}]", field.Column));
                parWriter.Append(string.Format(",@{0}", field.Column));
                updCols.Append(string.Format(",[{0}]=@{0}", field.Column));
            }

            // The associated-asset statements come from separate builders that receive the same
            // configuration.
            var insertAssociatedAssetSqlBuilder = new InsertAssociatedAssetSqlBuilder(assetConfiguration);
            insertAssociatedAssetsSql = insertAssociatedAssetSqlBuilder.BuildSqlString();

            var updateAssociatedAssetSqlBuilder = new UpdateAssociatedAssetSqlBuilder(assetConfiguration);
            updateAssociatedAssetsSql = updateAssociatedAssetSqlBuilder.BuildSqlString();

            // Only the insert template goes through column filtering. The update template is used
            // unchanged.
            var strBuilder = new StringBuilder(RemoveNotExisingColumnsFromQuery(InsertSqlTemplate));
            strBuilder.Replace("[Columns]", colWriter.ToString());
            strBuilder.Replace("[Parameters]", parWriter.ToString());
            this.insertSql = strBuilder.ToString().Replace("[TableName]", "Assets");

            var strUpdateSqlBuilder = new StringBuilder(UpdateSqlTemplate);
            strUpdateSqlBuilder.Replace("[ColumnsValues]", updCols.ToString());
            // In the update template, "[TableName]" becomes "Assets".
            this.updateSql = strUpdateSqlBuilder.ToString().Replace("[TableName]", "Assets");
        }

        /// <summary>
        /// Gets list of column names from given sql and removes those which column names don't exist in database.
        /// </summary>
        /// <param name="query">Sql for Assets</param>
        private string RemoveNotExisingColumnsFromQuery(string query)
        {
            /* The goal here is to remove columns which are not present in the database table.
             */
            List<string> availableAssetColumns = new List<string>();
            var result = query;

            var dbManager = new DatabaseManager();
            // Column names of the "assets" table, as returned by DatabaseManager. Each candidate
            // name is compared with their ColumnName values, ignoring case.
            var columns = dbManager.GetTableColumns("assets");

            foreach (var column in availableAssetColumns)
            {
                // The pattern matches an optional "@", the name, any trailing whitespace and one
                // optional comma, ignoring case. So for a name X, one Replace strips both "X," in
                // the column list and "@X," in the values list.
                var columnRegEx = new Regex(string.Format(@"[@]?{0}\s*,?", column), RegexOptions.IgnoreCase);
                // A name counts as missing only when no table column equals it case-insensitively.
                // The list is created on first use, so NotExistingAssetColumns stays null until a
                // missing name is found.
                if (columns.All(c => c.ColumnName.ToUpper() != column.ToUpper()))
                {
                    if (this.NotExistingAssetColumns == null)
                        this.NotExistingAssetColumns = new List<string>();

                    this.NotExistingAssetColumns.Add(column);
                    result = columnRegEx.Replace(result, string.Empty);
                }
            }
            
            return result;
        }



        public string NameFormat { get { return this.nameFormat; } }
        public string FirstFieldNameInNameFormat {
            get { return this.firstFieldInNameFormat; }
        }
        public List<string> NotExistingAssetColumns { get; private set; }
        public string InsertSql { get { return this.insertSql; } } //Insert for Assets
        public string UpdateSql { get { return this.updateSql; } } //Update for Assets
        public string InsertAssociatedAssetSql { get { return this.insertAssociatedAssetsSql; } } //Insert for assets dymamic columns for Assets
        public string UpdateAssociatedAssetSql { get { return this.updateAssociatedAssetsSql; } } //Update for assets dymamic columns for Assets
    }
}
