/*
 * Makes sure the Locations table holds every column needed for a given location configuration,
 * adding any that are missing. It assembles a fixed set of built-in columns plus one column per
 * configured field. It then reads the table's current columns once and calls AddColumn for each
 * name not already present. Existing columns are never dropped or retyped, so a column that
 * already exists with a different type stays as it is.
 */
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.CustomEntities.Location;
using DrabeLix.Common.Managers;
using System.Linq;
using System.Collections.Generic;

namespace DrabeLix.Common.Configuration.DataAccess.CustomEntities
{
    /// <summary>
    /// Holds no state; each MaintainSchema call creates its own DatabaseManager.
    /// </summary>
    public class LocationsTableSchemaMaintainer
    {
        private const string LocationsTable = "Locations";
        /// <summary>
        /// Only adds columns; it never removes or alters those already in the table.
        /// </summary>
        public void MaintainSchema(DynamicLocationConfiguration locationConfiguration)
        {
            // Built-in columns. Upc, Epc and VatBeaconID take their lengths from the configuration
            // when set and otherwise default to 256, 32 and 44; a configured one must be a
            // StringFieldConfiguration, or the cast throws InvalidCastException.
            // NotAllowedAssetFields and ReadOnlyAssetFields get 8000, while the other NVarchar
            // columns use the descriptor's default length.
            var columns = new List<DatabaseColumn>()
            {
                new DatabaseColumn(LocationsTable, "ID", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))),
                new DatabaseColumn(LocationsTable, "Name", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar"))),
                new DatabaseColumn(LocationsTable, "CompactTitle", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar"))),
                new DatabaseColumn(LocationsTable, "ParentID", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))),
                new DatabaseColumn(LocationsTable, "Level", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))),

                new DatabaseColumn(LocationsTable, "Upc", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar", locationConfiguration.Upc != null ? ((StringFieldConfiguration)locationConfiguration.Upc).Length : 256 ))),
                new DatabaseColumn(LocationsTable, "Epc", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar", locationConfiguration.Epc != null ? ((StringFieldConfiguration)locationConfiguration.Epc).Length : 32 ))),
                new DatabaseColumn(LocationsTable, "VatBeaconID", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar", locationConfiguration.VatBeaconID != null ? ((StringFieldConfiguration)locationConfiguration.VatBeaconID).Length : 44 ))),
                new DatabaseColumn(LocationsTable, "IsLeaf", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Bit"))),
                new DatabaseColumn(LocationsTable, "IsWarehouse", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Bit"))),
                new DatabaseColumn(LocationsTable, "Visible", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("TinyInt"))),
                new DatabaseColumn(LocationsTable, "SyncState", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("TinyInt"))),
                new DatabaseColumn(LocationsTable, "Sys_IsSelected", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("TinyInt"))),
                new DatabaseColumn(LocationsTable, "UnAssociatedAssetsCount", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))),
                new DatabaseColumn(LocationsTable, "TotalAssetsCount", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))),
                new DatabaseColumn(LocationsTable, "ExpectedAssetsCount", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))),
                new DatabaseColumn(LocationsTable, "ExpectedScannedAssetsCount", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))),
                new DatabaseColumn(LocationsTable, "UnExpectedScannedAssetsCount", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))),
                new DatabaseColumn(LocationsTable, "UnSyncedAssetsCount", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))),
                new DatabaseColumn(LocationsTable, "SortOrder", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))),
                new DatabaseColumn(LocationsTable, "VatLatitude", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Money"))),
                new DatabaseColumn(LocationsTable, "VatLongitude", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Money"))),
                new DatabaseColumn(LocationsTable, "NotAllowedAssetFields", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar", 8000))),

                new DatabaseColumn(LocationsTable, "ReadOnlyAssetFields", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar", 8000))),
                new DatabaseColumn(LocationsTable, "ReadOnly", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Bit"))),
                new DatabaseColumn(LocationsTable, "AddAssetAllowed", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Bit"))),
                new DatabaseColumn(LocationsTable, "ModifyAssetAllowed", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Bit"))),
                new DatabaseColumn(LocationsTable, "IsFavorite", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Bit"))),

                new DatabaseColumn(LocationsTable, "DiagramLayout", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar")))
            };

            // Each configured field becomes a column named by its Column value. Its type is
            // derived in two steps: a descriptor from the field configuration, then a concrete
            // column type from that descriptor.
            columns.AddRange(locationConfiguration.Fields
                .Select(fieldConfiguration => new
                {
                    fieldConfiguration,
                    columnTypeDescriptor =
                        ColumnTypeDescriptorFactory.GetColumnTypeDescriptor(fieldConfiguration)
                })
                .Select(t => new
                {
                    t.fieldConfiguration,
                    columnType = ColumnTypeFactory.GetColumnType(t.columnTypeDescriptor)
                })
                .Select(
                    t => new DatabaseColumn(LocationsTable, t.fieldConfiguration.Column, t.columnType)));

            // The existing columns are read once, so columns added in the loop below are not
            // reflected in existingColumns.
            var dbManager = new DatabaseManager();
            var existingColumns = dbManager.GetTableColumns(LocationsTable);
            

            // Columns are added in list order, built-ins before configured fields.
            foreach (DatabaseColumn databaseColumn in columns)
            {
                // Names are compared case-insensitively through ToUpper, so a field column named
                // upc matches an existing Upc column and is not added.
                if (existingColumns.All(c => c.ColumnName.ToUpper() != databaseColumn.ColumnName.ToUpper()))
                {
                    dbManager.AddColumn(databaseColumn.TableName, databaseColumn.ColumnName, databaseColumn.ColumnType);
                }
            }
        }
    }
}
