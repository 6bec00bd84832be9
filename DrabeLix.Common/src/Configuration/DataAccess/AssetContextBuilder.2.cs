/*
 * Turns a DynamicAssetConfiguration into ready-to-use SQL text and a display-name format for
 * assets. The constructor runs three builders in order. Each fills private fields that the
 * read-only properties then expose, and nothing changes after construction. BuildSqlStrings
 * appends one column per configured field, plus extras that depend on capabilities and the schema,
 * into insert and update templates, and produces each statement twice: once for Assets and once
 * for AssociatedAssets. BuildNameFormat rewrites named placeholders such as {ID} into numbered
 * ones, and BuildFirstFieldNameInNameFormat records the first placeholder name from the raw
 * format. Several steps read the live assets table schema through DatabaseManager, so the results
 * depend on the database at construction time.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Managers;

namespace DrabeLix.Common.Configuration.DataAccess
{
    public class AssetContextBuilder
    {
        private string insertSql = null;
        private string updateSql = null;
        private string nameFormat = null;
        private string firstFieldNameInNameFormat = null;
        private string insertAssociatedAssetsSql = null;
        private string updateAssociatedAssetsQuery = null;
        private List<string> capabilities;

        /// <summary>
        /// [TableName], [Columns] and [Parameters] are text markers swapped by BuildSqlStrings;
        /// [Columns] sits right after the last fixed column, so each appended piece starts with its
        /// own comma.
        /// </summary>
        private const string InsertSqlTemplate = "insert into [TableName] (ID, GuidID, ParentAssetGuidID, LocationID, LocationFullName, Upc, Epc, UserID, InventoryTime, PrevLocationID, PrevLocationFullName, PrevUserID, PrevInventoryTime, ModificationTime, ModificationType [Columns]) values (@ID, @GuidID, @ParentAssetGuidID, @LocationID, @LocationFullName, @Upc, @Epc, @UserID, @InventoryTime, @PrevLocationID, @PrevLocationFullName, @PrevUserID, @PrevInventoryTime, @ModificationTime, @ModificationType [Parameters])";
        private const string UpdateSqlTemplate = "update [TableName] set LocationID = @LocationID, ParentAssetGuidID = @ParentAssetGuidID, LocationFullName = @LocationFullName, Upc = @Upc, Epc = @Epc, UserID = @UserID, InventoryTime = @InventoryTime, PrevLocationID = @PrevLocationID, PrevUserID = @PrevUserID, PrevInventoryTime = @PrevInventoryTime, ModificationTime = @ModificationTime, ModificationType = @ModificationType [ColumnsValues] where ID = @ID";

        public AssetContextBuilder(DynamicAssetConfiguration assetConfiguration, List<string> capabilities)
        {
            // Stored before BuildSqlStrings runs, because that method reads it to decide which
            // optional columns to add; null means no capability-driven columns are added.
            this.capabilities = capabilities;
            BuildSqlStrings(assetConfiguration);
            BuildNameFormat(assetConfiguration);
            BuildFirstFieldNameInNameFormat(assetConfiguration);
        }

        public string InsertSql
        {
            get { return insertSql; }
        }

        public string InsertAssociatedAssetsSql
        {
            get { return insertAssociatedAssetsSql; }
        }

        public string UpdateAssociatedAssetsQuery
        {
            get { return updateAssociatedAssetsQuery; }
        }



        public string UpdateSql
        {
            get { return updateSql; }
        }

        public string NameFormat
        {
            get { return nameFormat; }
        }

        public string FirstFieldNameInNameFormat
        {
            get { return firstFieldNameInNameFormat; }
        }

        private void BuildSqlStrings(DynamicAssetConfiguration assetConfiguration)
        {
            StringBuilder columns = new StringBuilder();
            StringBuilder parameters = new StringBuilder();
            StringBuilder columnsValues = new StringBuilder();
            foreach (DynamicFieldConfiguration fieldConfiguration in assetConfiguration.Fields)
            {
                // These four field columns are left out of both statements even when they are
                // configured.
                if (fieldConfiguration.Column == "Department" || fieldConfiguration.Column == "InspectionDate" || fieldConfiguration.Column == "Inspector" || fieldConfiguration.Column == "GpsDeviceID")
                    continue;
                columns.Append(string.Format(",[{0}]", fieldConfiguration.Column));
                parameters.Append(string.Format(",@{0}", fieldConfiguration.Column));
                columnsValues.Append(string.Format(",[{0}]=@{0}", fieldConfiguration.Column));
            }

            // Each optional column needs both its capability string and an actual column in the
            // assets table; this name match is case-sensitive, unlike the check in
            // RemoveNotExisingColumnsFromQuery.
            if (capabilities !=null && capabilities.Contains("DrabeLix.UpdatedAssetAssigning.v1.0"))
            {
                var manager = new DatabaseManager();
                if (manager.GetTableColumns("assets").Any(column => column.ColumnName == "AssigneeID"))
                {
                    columns.Append(string.Format(",[{0}]", "AssigneeID"));
                    parameters.Append(string.Format(",@{0}", "AssigneeID"));
                    columnsValues.Append(string.Format(",[{0}]=@{0}", "AssigneeID"));
                }
            }
            if (capabilities != null && capabilities.Contains("DrabeLix.AssetAudit.v1.0"))
            {
                var manager = new DatabaseManager();
                if (manager.GetTableColumns("assets").Any(column => column.ColumnName == "OperationList"))
                {
                    columns.Append(string.Format(",[{0}]", "OperationList"));
                    parameters.Append(string.Format(",@{0}", "OperationList"));
                    columnsValues.Append(string.Format(",[{0}]=@{0}", "OperationList"));
                }
            }
            if (capabilities != null && capabilities.Contains("DrabeLix.SaveInventoryType.v1.0"))
            {
                var manager = new DatabaseManager();
                if (manager.GetTableColumns("assets").Any(column => column.ColumnName == "VatInventoryType"))
                {
                    columns.Append(string.Format(",[{0}]", "VatInventoryType"));
                    parameters.Append(string.Format(",@{0}", "VatInventoryType"));
                    columnsValues.Append(string.Format(",[{0}]=@{0}", "VatInventoryType"));
                }
            }

            // Beacon support is driven by the configuration flag instead of a capability, but it
            // still needs the BeaconID column to exist.
            if (assetConfiguration.BeaconDevicesSupport)
            {
                var manager = new DatabaseManager();
                if (manager.GetTableColumns("assets").Any(column => column.ColumnName == "BeaconID"))
                {
                    columns.Append(string.Format(",[{0}]", "BeaconID"));
                    parameters.Append(string.Format(",@{0}", "BeaconID"));
                    columnsValues.Append(string.Format(",[{0}]=@{0}", "BeaconID"));    
                }
            }

            // Only the insert template is filtered for missing columns; the schema read is of the
            // assets table, and the same filtered text serves both target tables.
            var templateBuilderForInsert = new StringBuilder(RemoveNotExisingColumnsFromQuery(InsertSqlTemplate));
            templateBuilderForInsert.Replace("[Columns]", columns.ToString());
            templateBuilderForInsert.Replace("[Parameters]", parameters.ToString());
            // Both table variants are cut from the same builder, so the Assets and
            // AssociatedAssets statements carry identical column lists.
            insertSql = templateBuilderForInsert.ToString().Replace("[TableName]", "Assets");
            insertAssociatedAssetsSql = templateBuilderForInsert.ToString().Replace("[TableName]", "AssociatedAssets");

            var templateBuilderForUpdate = new StringBuilder(UpdateSqlTemplate);
            templateBuilderForUpdate.Replace("[ColumnsValues]", columnsValues.ToString());
            updateSql = templateBuilderForUpdate.ToString().Replace("[TableName]", "Assets");
            updateAssociatedAssetsQuery = templateBuilderForUpdate.ToString().Replace("[TableName]", "AssociatedAssets");
        }

        /// <summary>
        /// Numbers placeholders by position. {ID} becomes {0}, the Upc, Epc and BeaconID columns
        /// (or those default names when unconfigured) become {1} to {3}, and each field takes the
        /// next index in Fields order. Indexes are used up even when a placeholder is absent, so
        /// with Color as the first field, {ID}-{Color} becomes {0}-{4}.
        /// </summary>
        private void BuildNameFormat(DynamicAssetConfiguration assetConfiguration)
        {
            var format = new StringBuilder(assetConfiguration.NameFormat);

            int index = 0;

            ReplaceFieldFormat(format, "ID", index++);
            ReplaceFieldFormat(format, assetConfiguration.Upc != null ? assetConfiguration.Upc.Column : "Upc", index++);
            ReplaceFieldFormat(format, assetConfiguration.Epc != null ? assetConfiguration.Epc.Column : "Epc", index++);
            ReplaceFieldFormat(format, assetConfiguration.BeaconID != null ? assetConfiguration.BeaconID.Column : "BeaconID", index++);

            foreach (var field in assetConfiguration.Fields)
            {
                ReplaceFieldFormat(format, field.Column, index++);
            }

            this.nameFormat = format.ToString();
        }

        /// <summary>
        /// Replaces every occurrence of {name}, matched case-insensitively, with {index}.
        /// </summary>
        private void ReplaceFieldFormat(StringBuilder stringBuilder, string name, int index)
        {
            string oldValue = string.Format("{{{0}}}", name);
            string newValue = string.Format("{{{0}}}", index);
            // AssetClassID and Assignee keep their name and get a three-digit index; for example,
            // index 5 gives {005(AssetClassID)}.
            if (name == "AssetClassID")
            {
                newValue = string.Format("{{{0}({1})}}", index.ToString().PadLeft(3, '0'), "AssetClassID");
            }

            if (name == "Assignee")
            {
                newValue = string.Format("{{{0}({1})}}", index.ToString().PadLeft(3, '0'), "Assignee");                
            }
            // When the replacement text equals the search text, the loop would keep finding what
            // it just inserted, so that case is skipped.
            if (oldValue != newValue)
            {
                while (true)
                {
                    int itemIndex = stringBuilder.ToString().IndexOf(oldValue, StringComparison.OrdinalIgnoreCase);
                    if (itemIndex < 0)
                    {
                        break;
                    }
                    // Remove then Insert at the same index swaps the placeholder in place; the
                    // search restarts from the start of the text on each pass.
                    stringBuilder.Remove(itemIndex, oldValue.Length);
                    stringBuilder.Insert(itemIndex, newValue);
                }
            }
        }

        /// <summary>
        /// Reads the raw NameFormat, not the renumbered one, and takes the text between the first {
        /// and the first }. {Color}-{ID} gives Color, and a format without both braces leaves the
        /// default Upc.
        /// </summary>
        private void BuildFirstFieldNameInNameFormat(DynamicAssetConfiguration assetConfiguration)
        {
            firstFieldNameInNameFormat = "Upc";
            int firstIndex = assetConfiguration.NameFormat.IndexOf('{');
            if (firstIndex != -1)
            {
                int lastIndex = assetConfiguration.NameFormat.IndexOf('}');
                if (lastIndex != -1)
                {
                    firstFieldNameInNameFormat = assetConfiguration.NameFormat.Substring(firstIndex + 1, lastIndex - (firstIndex + 1));
                }
            }
        }

        /// <summary>
        /// Stays null when every checked column exists; otherwise it lists the columns that
        /// RemoveNotExisingColumnsFromQuery dropped.
        /// </summary>
        public List<string> NotExistingAssetColumns { get; private set; }

        /// <summary>
        /// Only PrevLocationFullName is checked. The pattern takes an optional @, the name,
        /// trailing spaces and one comma, so PrevLocationID, PrevLocationFullName, PrevUserID
        /// becomes PrevLocationID, PrevUserID in both the column list and the values list.
        /// </summary>
        private string RemoveNotExisingColumnsFromQuery(string query)
        {
            var columns = new List<string> {"PrevLocationFullName"};
            var result = query;
            var dbManager = new DatabaseManager();
            var systemColumns = dbManager.GetTableColumns("assets");
            foreach (var column in columns)
            {
                var regex = new System.Text.RegularExpressions.Regex(string.Format("[@]?{0}\\s*,?", column), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Column names are compared case-insensitively; an existing column leaves the
                // query untouched.
                if (systemColumns.Any(c => c.ColumnName.ToUpper() == column.ToUpper()))
                    continue;
                if (NotExistingAssetColumns == null)
                {
                    NotExistingAssetColumns = new List<string>();
                }
                NotExistingAssetColumns.Add(column);
                result = regex.Replace(result, string.Empty);
            }
            return result;
        }
 
       
    }
}
