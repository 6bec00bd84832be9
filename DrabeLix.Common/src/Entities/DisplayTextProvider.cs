/*
 * Builds readable asset names from a configured name format, and formats beacon IDs, UUIDs and
 * attachment file names. Two overloads fill named placeholders such as {Serial} from a
 * CompactAsset or Asset and a DynamicAssetConfiguration. The third fills numbered composite-format
 * slots from AssetContext.Instance and also handles (AssetClassID) and (Assignee) markers. In
 * every overload, List-type fields are turned from stored item ids into list titles through the
 * shared static ListFieldsManager. Attachment naming asks AssociatedAttachmentManager for the
 * existing names and adds a (n) counter until the name is unused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Managers;

namespace DrabeLix.Common.Entities
{
    public class DisplayTextProvider
    {
        /// <summary>
        /// Replaces each {Column} placeholder in configuration.NameFormat with the matching value
        /// of item. configuration.Fields and item.Fields are read as parallel lists, so entry i of
        /// one describes entry i of the other. Placeholders with no matching column stay in the
        /// text. Example: the format "{Name} - {Room}" with Name "Pump" and Room "B2" gives "Pump -
        /// B2".
        /// </summary>
        public static string GetDisplayText(CompactAsset item, DynamicAssetConfiguration configuration)
        {
            var nameFormat = configuration.NameFormat;

            // ToList copies the fields, so appending the tag values below does not change
            // item.Fields.
            var values = item.Fields.ToList();
          
            values.Add(item.Upc);
            values.Add(item.Epc);
            var parameters = configuration.Fields.ToList();
            
            parameters.Add(configuration.Upc);
            parameters.Add(configuration.Epc);

            // The beacon parameter and its value are appended together, which keeps both lists the
            // same length and aligned by index.
            if (configuration.BeaconID != null)
            { 
                parameters.Add(configuration.BeaconID);
                values.Add(item.BeaconIDFormated);
            }

            // Matches come from the unchanged format string. Replace swaps every occurrence of a
            // placeholder, so a repeated placeholder is filled on its first match.
            foreach (Match match in new Regex(@"{(\w+)}").Matches(configuration.NameFormat))
            {
                var fieldName = match.Groups[1].Value;

                // Column names are compared case-insensitively, so {serial} finds a column named
                // Serial, and the first matching column wins.
                var parameter = parameters.FirstOrDefault(f => f.Column.ToUpper() == fieldName.ToUpper());
                if (parameter != null)
                {
                    var index = parameters.IndexOf(parameter);
                    var value = values[index];

                    if (parameter.Type == CompactPropertyType.List)
                    {
                        int itemId;

                        // A stored list value is an item id. For example, "12" is looked up as
                        // item 12 and replaced by its title, or by "N/A" if there is no such item.
                        // A value that is not an integer is written as text, and null is written
                        // as "N/A".
                        if (int.TryParse(value == null ? string.Empty : value.ToString(), out itemId))
                        { 
                            var listItem = ListFieldsManager.Get(parameter.Column, itemId);

                            nameFormat = nameFormat.Replace(string.Format("{{{0}}}", fieldName), listItem != null ? listItem.Title : "N/A");
                        }
                        else
                        {
                            nameFormat = nameFormat.Replace(string.Format("{{{0}}}", fieldName), value == null ? "N/A" : value.ToString());
                        }
                    }
                    else
                    { 
                        nameFormat = nameFormat.Replace(string.Format("{{{0}}}", fieldName), parameter.ConvertValueToString(value));
                    }
                }
            }

            return nameFormat;
        }
        
        /// <summary>
        /// Performs the same placeholder substitution as the CompactAsset overload, but reads the
        /// values from an Asset.
        /// </summary>
        public static string GetDisplayText(Asset item, DynamicAssetConfiguration configuration)
        {
            var nameFormat = configuration.NameFormat;

            var values = item.Fields.ToList();

            values.Add(item.Upc);
            values.Add(item.Epc);
            var parameters = configuration.Fields.ToList();

            parameters.Add(configuration.Upc);
            parameters.Add(configuration.Epc);

            if (configuration.BeaconID != null)
            {
                parameters.Add(configuration.BeaconID);
                values.Add(item.BeaconIDFormated);
            }

            foreach (Match match in new Regex(@"{(\w+)}").Matches(configuration.NameFormat))
            {
                var fieldName = match.Groups[1].Value;

                var parameter = parameters.FirstOrDefault(f => f.Column.ToUpper() == fieldName.ToUpper());
                if (parameter != null)
                {
                    var index = parameters.IndexOf(parameter);
                    var value = values[index];

                    if (parameter.Type == CompactPropertyType.List)
                    {
                        int itemId;

                        if (int.TryParse(value == null ? string.Empty : value.ToString(), out itemId))
                        { 
                            var listItem = ListFieldsManager.Get(parameter.Column, itemId);

                            nameFormat = nameFormat.Replace(string.Format("{{{0}}}", fieldName), listItem != null ? listItem.Title : "N/A");
                        }
                        else
                        {
                            nameFormat = nameFormat.Replace(string.Format("{{{0}}}", fieldName), value == null ? "N/A" : value.ToString());
                        }
                    }
                    else
                    { 
                        nameFormat = nameFormat.Replace(string.Format("{{{0}}}", fieldName), parameter.ConvertValueToString(value));
                    }
                }
            }

            return nameFormat;
        }

        /// <summary>
        /// Fills the composite format string from AssetContext.Instance.NameFormat. The argument
        /// array holds ID, Upc, Epc and the formatted beacon ID in slots 0 to 3, then item.Fields
        /// from slot 4 on, so {4} is the first configured field. Example: the format "{0}: {4}"
        /// with ID 7 and first field "Pump" gives "7: Pump".
        /// </summary>
        public static string GetDisplayText(Asset item)
        {
            var values = new List<object>();
            values.Add(item.ID);
            values.Add(item.Upc);
            values.Add(item.Epc);
            values.Add(item.BeaconIDFormated);

            var valuesCount = values.Count;

            var addedFields = item.Fields.ToArray();

            var values0 = new object[valuesCount + addedFields.Length];

            const string assetClassFormatTag = "(AssetClassID)";

            int assetClassFormatItemIndex = 0;

            var baseIndex = 0;
            foreach (var value in values)
            {
                values0[baseIndex++] = value;
            }
     
            var nameFormat = AssetContext.Instance.NameFormat;

            // The (AssetClassID) marker must directly follow a three-digit slot number, as in
            // "{006(AssetClassID)}". The marker is removed, leaving "{006}", and the digits, read
            // from the original format, give slot 6, which later gets the class name instead of
            // the raw value. A marker at position 0 is ignored, because only indexes above 0 are
            // accepted.
            var assetClassIdFormatItemIndex = AssetContext.Instance.NameFormat.IndexOf(assetClassFormatTag, StringComparison.OrdinalIgnoreCase);

            if (assetClassIdFormatItemIndex > 0)
            {
                nameFormat = AssetContext.Instance.NameFormat.Remove(assetClassIdFormatItemIndex, assetClassFormatTag.Length);
                assetClassFormatItemIndex =  Convert.ToInt32(AssetContext.Instance.NameFormat.Substring(assetClassIdFormatItemIndex - 3, 3));
            }

            // The (Assignee) marker works the same way, but is searched in the already edited
            // format. Its three preceding characters must be the digits of the slot that gets the
            // assignee's full name, or an empty string when there is no assignee or no matching
            // employee.
            var assigneeIdFormatItemIndex = nameFormat.IndexOf(string.Format("({0})", "Assignee"), StringComparison.OrdinalIgnoreCase);

            var assigneeIdFormatItemIndex0 = 0;

            if (assigneeIdFormatItemIndex > 0)
            {
                // This Remove works on the already edited format, so when both tags are present
                // both removals are kept.
                nameFormat = nameFormat.Remove(assigneeIdFormatItemIndex, string.Format("({0})", "Assignee").Length);
                assigneeIdFormatItemIndex0 = Convert.ToInt32(nameFormat.Substring(assigneeIdFormatItemIndex - 3, 3));
            }


            // The raw field values are copied in before the class and assignee writes below, so
            // those writes take precedence over them.
            Array.Copy(addedFields, 0, values0, valuesCount, addedFields.Length);

            if (assetClassIdFormatItemIndex > 0)
            {
                var classType = -1;
                    // FindField reports the index of the assetclassid field through classType, and
                    // that index is used directly on item.Fields. If the field is not configured
                    // or its value is null, the slot keeps the copied raw value.
                    var metadataFiledr = AssetContext.Instance.AssetConfiguration.FindField("assetclassid", out classType);
                    
                    if (metadataFiledr != null && item.Fields[classType] != null)
                    {
                        var assetClass = AssetsClassManager.Get(Convert.ToInt32(item.Fields[classType]));
                        if (assetClass != null)
                        {
                            values0[assetClassFormatItemIndex] = assetClass.AssetClassName; 
                        }
                        else
                        {
                            values0[assetClassFormatItemIndex] = string.Empty;
                        }
                    }
            }

            if (assigneeIdFormatItemIndex > 0)
            {
                var employee = item.AssigneeID.HasValue ? EmployeesManager.GetById(item.AssigneeID.Value) : null;

                values0[assigneeIdFormatItemIndex0] = employee != null ? employee.FullName : string.Empty;
            }

            // This loop runs last, so for List-type fields its titles replace the raw ids, even in
            // a slot set above. Field index i maps to slot 4 + i. Null values stay null, which
            // string.Format prints as empty.
            for (var index = 0; index < AssetContext.Instance.AssetConfiguration.Fields.Count; index++)
            {
                var field = AssetContext.Instance.AssetConfiguration.Fields[index];

                if (field.Type == CompactPropertyType.List)
                {
                    if (item.Fields[index] != null)
                    {
                        int itemId;
                        if (item.Fields[index] == null || !int.TryParse(item.Fields[index].ToString(), out itemId))
                        {
                            itemId = -2;
                        }

                        // Id -1 shows "N/A" and id 0 shows an empty string. Any other id,
                        // including -2 for text that does not parse as an integer, is looked up
                        // and shown as its title, or as "N/A" when no item is found.
                        if (itemId == -1)
                        {
                            values0[valuesCount + index] = "N/A";
                        }
                        else if (itemId == 0)
                        {
                            values0[valuesCount + index] = string.Empty;
                        }
                        else
                        {
                            var listItem = ListFieldsManager.Get(field.Column, itemId);
                            if (listItem != null)
                            {
                                values0[valuesCount + index] = listItem.Title;
                            }
                            else
                            {
                                values0[valuesCount + index] = "N/A";
                            }
                        }
                    }
                }
            }
            
            // string.Format throws FormatException if the format is malformed or refers to a slot
            // beyond the array.
            return string.Format(nameFormat, values0);
        }

        /// <summary>
        /// Removes hyphens and upper-cases the value, and a result of exactly 40 characters is
        /// regrouped as 8-4-4-4-12-4-4. For any other length, or for null or empty input, the input
        /// is returned unchanged, hyphens and case included.
        /// </summary>
        public static string GetBeaconIDDisplayText(string beaconID)
        {
            if (!string.IsNullOrEmpty(beaconID))
            {
                var formatted = beaconID.Replace("-", string.Empty).ToUpper();
                if (formatted.Length == 40)
                {
                    return Regex.Replace(formatted, "^(.{8})(.{4})(.{4})(.{4})(.{12})(.{4})(.{4})$", "$1-$2-$3-$4-$5-$6-$7");
                }
            }
            return beaconID;
        }
        /// <summary>
        /// Works like GetBeaconIDDisplayText but for 32 characters, regrouped in the 8-4-4-4-12
        /// GUID layout.
        /// </summary>
        public static string GeUUIDDisplayText(string uuid)
        {
            if (!string.IsNullOrEmpty(uuid))
            {
                var formatted = uuid.Replace("-", string.Empty).ToUpper();
                if (formatted.Length == 32)
                {
                    return Regex.Replace(formatted, "^(.{8})(.{4})(.{4})(.{4})(.{12})$", "$1-$2-$3-$4-$5");
                }
            }
            return uuid;
        }

        /// <summary>
        /// Only BeaconID tags are reformatted; UPC and EPC tags are returned as given.
        /// </summary>
        public static string GetTagDisplayText(string tag, TagType tagType)
        {
            if (tagType == TagType.BeaconID)
            {
                return GetBeaconIDDisplayText(tag);
            }
            else
            {
                return tag;
            }
        }

        #region Attachment
        /// <summary>
        /// Returns an empty string for an asset that is not new. Otherwise the name is the UPC, or
        /// "image" when the UPC is empty, plus the extension of imageName. A "(n)" counter is added
        /// until no existing attachment of the asset has the same name, ignoring case. Example: UPC
        /// "ABC", image "a.jpg" and an existing "ABC.jpg" give "ABC(1).jpg".
        /// </summary>
        public static string GetAttachmentName(Asset asset, string imageName)
        {
            if (!asset.IsNew)
                return string.Empty;

            var associations = AssociatedAttachmentManager.GetAllAssociations(asset.GuidID);

            var allNames = associations.AsEnumerable();

            var upc = asset.Upc;
            string result;
            var postfix = string.Empty;
            var copyNumber = 0;
            do
            {
                result = (string.IsNullOrEmpty(upc) ? "image" : upc) + postfix + GetFileExtension(imageName);
                var name = result;
                if (!allNames.All(a => a.AttachmentName.ToLower() != name.ToLower()))
                {
                    postfix = string.Format("({0})", ++copyNumber);
                    continue;
                }
                break;
            } while (true);
            return result;
        }

        /// <summary>
        /// Returns the text from the last dot on, so "a.tar.gz" gives ".gz", and a name with no dot
        /// gives an empty string.
        /// </summary>
        private static string GetFileExtension(string fileName)
        {
            var lengtPos = fileName.LastIndexOf(".", StringComparison.OrdinalIgnoreCase);
            if (lengtPos < 0)
                return string.Empty;
            return fileName.Substring(lengtPos);
        }

        #endregion

        /// <summary>
        /// These managers are created once, when the class is first used, and are shared by all
        /// static calls.
        /// </summary>
        private static readonly AssetsClassManager AssetsClassManager = new AssetsClassManager();
        private static readonly EmployeesManager EmployeesManager = new EmployeesManager();
        private static readonly AssetListFieldsManager ListFieldsManager = new AssetListFieldsManager();
        private static readonly AssociatedAttachmentManager AssociatedAttachmentManager = new AssociatedAttachmentManager();
    }
}
