/*
 * Converts between the Asset entity and the compact asset types. The extension ToCompactAsset
 * builds an IncomingCompactAsset, truncates the source Asset's inventory and modification times to
 * whole seconds in place, and adds a modification type for each change flag set on the Asset.
 * ToCompact does the same truncation but marks its CompactAsset as an update. ToAsset and the
 * two-argument ToCompactAsset copy only the shared fields and leave times alone. Fields,
 * OperationList and the field-restriction values are assigned directly rather than rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Common.Converters
{
    public static class AssetConverter
    {
        /// <summary>
        /// This mutates its input: after the call, the Asset's own times have lost their sub-second
        /// part.
        /// </summary>
        public static IncomingCompactAsset ToCompactAsset(this Asset item)
        {
            // Rebuilding the value from its components drops milliseconds, so 10:15:30.750 becomes
            // 10:15:30.000. The DateTime constructor used here also yields
            // DateTimeKind.Unspecified, whatever Kind the original value had.
            item.InventoryTime = new DateTime(item.InventoryTime.Year, item.InventoryTime.Month, item.InventoryTime.Day, item.InventoryTime.Hour, item.InventoryTime.Minute, item.InventoryTime.Second);
            item.ModificationTime = new DateTime(item.ModificationTime.Year, item.ModificationTime.Month, item.ModificationTime.Day, item.ModificationTime.Hour, item.ModificationTime.Minute, item.ModificationTime.Second);

            // The signature is never copied: it is always null with empty names. InspectorID comes
            // from UserID, and InspectionDate comes from the just-truncated InventoryTime.
            var compactAsset = new IncomingCompactAsset
            {
                ID = item.ID,
                GuidID = item.GuidID,
                ParentAssetGuidID = item.ParentAssetGuidID,
                LocationID = item.LocationID,
                PrevLocationID = item.PrevLocationID,
                Upc = item.Upc,
                Epc = item.Epc,
                BeaconID = item.BeaconID,
                InspectorID = item.UserID,
                InspectionDate = item.InventoryTime,
                ModificationTime = item.ModificationTime,
                VatSignature = null,
                VatSignatureFirstName = string.Empty,
                VatSignatureLastName = string.Empty,
                VatGpsLatitude = item.VatGpsLatitude,
                VatGpsLongitude = item.VatGpsLongitude,
                VatGpsAccuracy = item.VatGpsAccuracy,
                AssigneeID = item.AssigneeID,
                NotAllowedAssetFields = item.NotAllowedAssetFields,
                ReadOnlyAssetFields = item.ReadOnlyAssetFields,
                VatInventoryType = (CompactAssetInventoryType)item.VatInventoryType,
                OperationList = item.OperationList
            };

            // Each true flag leads to one AddModificationType call, in the order listed, so an
            // asset that is both new and inventoried gets both types. When no flag is set, none is
            // added.
            if (item.IsNew)
            {
                compactAsset.AddModificationType(AssetModificationType.New);
            }
            if (item.IsInventoried)
            {
                compactAsset.AddModificationType(AssetModificationType.Inventoried);
            }
            if (item.IsUpcModified)
            {
                compactAsset.AddModificationType(AssetModificationType.UpdatedUpc);
            }
            if (item.IsEpcModified)
            {
                compactAsset.AddModificationType(AssetModificationType.UpdatedEpc);
            }
            if (item.IsBeaconIDModified)
            {
                compactAsset.AddModificationType(AssetModificationType.UpdatedBeaconID);
            }
            if (item.IsUpdatedParentChildModified)
            {
                compactAsset.AddModificationType(AssetModificationType.UpdatedParentChild);
            }
            if (item.AreFieldsModified)
            {
                compactAsset.AddModificationType(AssetModificationType.UpdatedFields);
            }

            // Fields is assigned after the modification types rather than inside the initializer.
            compactAsset.Fields = item.Fields;

            return compactAsset;
        }

        /// <summary>
        /// Carries location full names and EditIsAllowed, but not InspectorID, InspectionDate or
        /// the GPS values. The signature fields are blanked in the same way as in the
        /// Asset-to-compact direction.
        /// </summary>
        public static Asset ToAsset(this CompactAsset item)
        {
            return new Asset
            {
                ID = item.ID,
                GuidID = item.GuidID,
                ParentAssetGuidID = item.ParentAssetGuidID,
                LocationID = item.LocationID,
                LocationFullName = item.LocationFullName,
                PrevLocationID = item.PrevLocationID,
                PrevLocationFullName = item.PrevLocationFullName,
                Upc = item.Upc,
                Epc = item.Epc,
                BeaconID = item.BeaconID,
                VatSignature = null,
                VatSignatureFirstName = string.Empty,
                VatSignatureLastName = string.Empty,
                AssigneeID = item.AssigneeID,
                EditIsAllowed = item.EditIsAllowed,
                NotAllowedAssetFields = item.NotAllowedAssetFields,
                ReadOnlyAssetFields = item.ReadOnlyAssetFields,
                VatInventoryType = item.VatInventoryType,
                OperationList = item.OperationList,
                Fields = item.Fields
            };
        }

        /// <summary>
        /// Unlike the extension overload, this leaves the source's times untouched and sets no
        /// modification type or inspection data.
        /// </summary>
        public static CompactAsset ToCompactAsset(Asset item, object parameter)
        {
            return new CompactAsset
            {
                ID = item.ID,
                GuidID = item.GuidID,
                ParentAssetGuidID = item.ParentAssetGuidID,
                LocationID = item.LocationID,
                LocationFullName = item.LocationFullName,
                PrevLocationID = item.PrevLocationID,
                PrevLocationFullName = item.PrevLocationFullName,
                Upc = item.Upc,
                Epc = item.Epc,
                BeaconID = item.BeaconID,
                AssigneeID = item.AssigneeID,
                EditIsAllowed = item.EditIsAllowed,
                NotAllowedAssetFields = item.NotAllowedAssetFields,
                ReadOnlyAssetFields = item.ReadOnlyAssetFields,                
                VatInventoryType = item.VatInventoryType,
                OperationList = item.OperationList,
                Fields = item.Fields
            };
        }

        public static CompactAsset ToCompact(Asset item)
        {
            // The same whole-second truncation as in ToCompactAsset, written back onto item before
            // the copy is made.
            var inventoryTimeWithoutMilliseconds = new DateTime(item.InventoryTime.Year, item.InventoryTime.Month, item.InventoryTime.Day, item.InventoryTime.Hour, item.InventoryTime.Minute, item.InventoryTime.Second);
            var modificationTimeWithoutMilliseconds = new DateTime(item.ModificationTime.Year, item.ModificationTime.Month, item.ModificationTime.Day, item.ModificationTime.Hour, item.ModificationTime.Minute, item.ModificationTime.Second);

            item.InventoryTime = inventoryTimeWithoutMilliseconds;
            item.ModificationTime = modificationTimeWithoutMilliseconds;

            // Marks the result as an Update regardless of the Asset's change flags. Only
            // InventoryTime reaches the result, as InspectionDate; the truncated ModificationTime
            // stays on item.
            return new CompactAsset
            {
                ID = item.ID,
                GuidID = item.GuidID,
                ParentAssetGuidID = item.ParentAssetGuidID,
                LocationID = item.LocationID,
                PrevLocationID = item.PrevLocationID,
                LocationFullName = item.LocationFullName,
                PrevLocationFullName = item.PrevLocationFullName,
                Upc = item.Upc,
                Epc = item.Epc,
                BeaconID = item.BeaconID,
                InspectorID = item.UserID,
                InspectionDate = item.InventoryTime,
                AssigneeID = item.AssigneeID,
                NotAllowedAssetFields = item.NotAllowedAssetFields,
                ReadOnlyAssetFields = item.ReadOnlyAssetFields,
                VatInventoryType = item.VatInventoryType,
                OperationList = item.OperationList,
                ModificationType = Entities.ModificationType.Update,
                Fields = item.Fields
            };
        }

        public static List<IncomingCompactAsset> ToCompactAssets(List<Asset> items)
        {
            // Preserves order and count, and an empty list gives an empty list. Each Asset is
            // truncated in place, and a null list makes Select throw ArgumentNullException.
            return items.Select(item => ToCompactAsset(item)).ToList();
        }
    }
}
