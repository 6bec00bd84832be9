using System;
using System.Collections.Generic;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Managers;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Core.Utils
{
    public partial class DynamicAssetHelper
    {
        /// <summary>
        /// Adds the asset class box, then one read-only box for each dynamic field shown on the
        /// device, at the field's configured position. asset.Fields is read at the same index as
        /// the configuration's fields. A field that is not a default attribute belongs to an asset
        /// class and is shown only for an asset of that class.
        /// </summary>
        private static void AddPropertiesToValuesList(List<AssetFieldViewModel> valuesList, Asset asset, DynamicAssetConfiguration assetConfiguration)
        {
            assetClassAttributes = null;
            AddAssetClassDescriptionToValueList(valuesList, asset, assetConfiguration, "add");

            for (int i = 0; i < assetConfiguration.Fields.Count; i++)
            {
                DynamicFieldConfiguration fieldConfiguration = assetConfiguration.Fields[i];
                var column = fieldConfiguration.Column;
                if (!fieldConfiguration.VisibleOnMobileDevice ||
                    string.Equals(column.Trim(), Asset.AssetClassIDFieldName, StringComparison.OrdinalIgnoreCase) ||
                    (!fieldConfiguration.DefaultAttribute && !IsAttributeOfAssetClass(column)))
                {
                    continue;
                }

                var value = asset.Fields[i];
                switch (fieldConfiguration.Type)
                {
                    case CompactPropertyType.List:
                        AddReadOnlyComboBoxBox(valuesList, column, fieldConfiguration.Title, Convert.ToInt32(value),
                                               new AssetListFieldsManager().Get(column), position: fieldConfiguration.Position);
                        break;
                    case CompactPropertyType.Boolean:
                        AddReadOnlyBooleanBox(valuesList, column, fieldConfiguration.Title, Convert.ToBoolean(value),
                                              position: fieldConfiguration.Position);
                        break;
                    default:
                        AddReadOnlyBox(valuesList, column, fieldConfiguration.Title, fieldConfiguration.ConvertValueToString(value),
                                       false, fieldConfiguration.Position);
                        break;
                }
            }
        }

        private static bool IsAttributeOfAssetClass(string column)
        {
            if (assetClassAttributes == null)
            {
                return false;
            }

            foreach (var attribute in assetClassAttributes)
            {
                if (string.Equals(attribute.Attribute?.Trim(), column, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
