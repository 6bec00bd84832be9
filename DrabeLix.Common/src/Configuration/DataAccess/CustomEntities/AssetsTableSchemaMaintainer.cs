/*
 * Builds the full list of columns the Assets table must have and hands it to
 * TableSchemaMaintainer, which adds only the ones the table lacks. Fixed columns come first, with
 * type strings made by ColumnTypeFactory from hand-written descriptors. One column per dynamic
 * field follows, typed through ColumnTypeDescriptorFactory, except three names that are skipped by
 * exact match. Upc and Epc are always present and BeaconID only when it is configured; all three
 * take their NVarchar length from their StringFieldConfiguration. The order of the list is the
 * order in which missing columns get added.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Common.Configuration.DataAccess.CustomEntities
{
  public class AssetsTableSchemaMaintainer
  {
    private const string AssetsTable = "Assets";

    public void MaintainSchema(Common.CustomEntities.Asset.DynamicAssetConfiguration assetConfiguration)
    {
      List<DatabaseColumn> requiredColums = new List<DatabaseColumn>();

      requiredColums.Add(new DatabaseColumn(AssetsTable, "ID", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))));
      // A descriptor built without a length carries 0, so "NVarchar" alone resolves to
      // "NVARCHAR(0)", while a given length such as 68 gives "NVARCHAR(68)".
      requiredColums.Add(new DatabaseColumn(AssetsTable, "GuidID", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar"))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "ParentAssetGuidID", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar", 68))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "LocationID", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "LocationFullName", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar"))));
      // The cast throws InvalidCastException if Upc is not a StringFieldConfiguration, and a null
      // Upc fails on Length; a configured length of 50 yields "NVARCHAR(50)".
      requiredColums.Add(new DatabaseColumn(AssetsTable, "Upc", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar", ((StringFieldConfiguration)assetConfiguration.Upc).Length))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "Epc", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar", ((StringFieldConfiguration)assetConfiguration.Epc).Length))));
      // BeaconID is optional: a null configuration leaves the column out of the list, so the
      // column is neither added nor checked.
      if (assetConfiguration.BeaconID != null)
      {
        requiredColums.Add(new DatabaseColumn(AssetsTable, "BeaconID", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar", ((StringFieldConfiguration)assetConfiguration.BeaconID).Length))));
      }

      requiredColums.Add(new DatabaseColumn(AssetsTable, "UserID", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "InventoryTime", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("DateTime"))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "PrevLocationID", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "PrevUserID", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "PrevInventoryTime", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("DateTime"))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "ModificationTime", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("DateTime"))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "ModificationType", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "VatInventoryType", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("TinyInt"))));
      // The "VARBINARY" key is already uppercase and resolves to plain "VARBINARY" with no length.
      requiredColums.Add(new DatabaseColumn(AssetsTable, "VatSignature", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("VARBINARY"))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "VatSignatureLastName", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar"))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "VatSignatureFirstName", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("NVarchar"))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "Sys_LocationID", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "Sys_InventoryTime", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("DateTime"))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "Sys_ModificationType", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("Int"))));
      requiredColums.Add(new DatabaseColumn(AssetsTable, "Sys_SelectionStatus", ColumnTypeFactory.GetColumnType(new ColumnTypeDescriptor("TinyInt"))));

      // Each field's Type picks a descriptor, the descriptor becomes a type string, and the
      // field's Column names the column. A field type with no descriptor entry throws from the
      // dictionary lookup and stops the run before any column is added.
      foreach (var column in
        assetConfiguration.Fields
          .Select(fieldConfiguration => new
            {
              fieldConfiguration = fieldConfiguration,
              columnTypeDescriptor = ColumnTypeDescriptorFactory.GetColumnTypeDescriptor(fieldConfiguration)
            })
          .Select(t => new
            {
              t.fieldConfiguration,
              t.columnTypeDescriptor,
              columnType = ColumnTypeFactory.GetColumnType(t.columnTypeDescriptor)
            })
          .Select(t => new DatabaseColumn(AssetsTable, t.fieldConfiguration.Column, t.columnType)))
      {
        // These names are compared case-sensitively, so "inspector" would still be added;
        // DynamicPropertyDbConverter.AddParameters skips the same three names plus Department.
        if (column.ColumnName != "InspectionDate" && column.ColumnName != "Inspector" && column.ColumnName != "GpsDeviceID")
        {
          requiredColums.Add(column);
        }
      }
      // The disable script runs before the first added column, the enable script after the last.
      new TableSchemaMaintainer().MaintainSchema(AssetsTable, requiredColums, Resources.SqlAssetConstraintsDisable, Resources.SqlAssetConstraintsEnable);
    }
  }
}
