/*
 * Builds SQL text for asset search from SearchProvider.SearchableColumns, skipping Department,
 * InspectionDate, Inspector and GpsDeviceID. Both methods leave the @filter placeholder in the
 * text for the caller to bind to a LIKE pattern. GetFilterQuery returns an OR-joined WHERE
 * predicate, and GetPredictionQuery returns a UNION ALL query of matching values capped at ten
 * rows.
 */
using System.Text;

using DrabeLix.Common.Entities;
using DrabeLix.Common.Providers;

using System.Collections.Generic;
using System.Linq;

namespace DrabeLix.Common.Utils
{
    public static class AssetsLoadHelper
    {
        public const string FilterText = "@filter";

        /// <summary>
        /// generates the sql query used in searching for assets
        /// </summary>
        public static string GetFilterQuery()
        {
            var result = new StringBuilder();

            // Each column is a pair of its name and its CompactPropertyType. If no columns are
            // left after filtering, the method returns an empty string.
            var columns = SearchProvider.SearchableColumns.Where(c => c.Item1 != "Department" && c.Item1 != "InspectionDate" && c.Item1 != "Inspector" && c.Item1 != "GpsDeviceID").ToList();

            for (int i = 0; i < columns.Count; i++)
            {
                if (i == 0)
                    result.Append("(");

                string columnName = columns[i].Item1;
                CompactPropertyType propertyType = columns[i].Item2;

                // GpsDeviceID is left out by the filter above as well, so no " OR " is left
                // dangling.
                if (columnName != "Department" && columnName != "InspectionDate" && columnName != "Inspector" && columnName != "GpsDeviceID")
                {
                    // List-type columns match on list item title through AssetListFields,
                    // AssetClassID matches on class name through AssetClass, and Upc matches
                    // either the asset's own column or any of its rows in AssetTags.
                    if (propertyType == CompactPropertyType.List)
                        result.AppendFormat("[{0}] in (Select ID from AssetListFields where ListName = '{0}' and Title LIKE ({1}) COLLATE NOCASE) ", columnName, FilterText);
                    else if (columnName == "AssetClassID")
                        result.AppendFormat("[{0}] in (Select ID from AssetClass where AssetClassName LIKE ({1}) COLLATE NOCASE) ", columnName, FilterText);
                    else if (columnName == "Upc")
                        result.AppendFormat("[{0}] LIKE ({1}) COLLATE NOCASE or ID in (SELECT AssetID from AssetTags where Upc LIKE ({1}) COLLATE NOCASE) ", columnName, FilterText);
                    else
                        result.AppendFormat("[{0}] LIKE ({1}) COLLATE NOCASE ", columnName, FilterText);

                    // Clauses are joined with OR, and the parenthesis is closed after the last
                    // one, so columns Name and Upc give "([Name] LIKE ... OR [Upc] LIKE ...)".
                    result.Append(i < columns.Count - 1 ? " OR " : ")");
                }

                
            }

            var predicate = result.ToString();

            // If the text ends in " OR ", that separator is cut off and the parenthesis is closed.
            if (!predicate.EndsWith(" OR "))
                return predicate;


            return predicate.Substring(0, predicate.Length - " OR ".Length) + ")";
        }

        public static string GetPredictionQuery(int? locationId)
        {
            var result = new StringBuilder();

            var columns = SearchProvider.SearchableColumns.Where(column => column.Item1 != "Department" && column.Item1 != "InspectionDate" && column.Item1 != "Inspector" && column.Item1 != "GpsDeviceID").ToList();

            // Returns null rather than an empty query when no columns remain.
            if (columns.Count == 0)
                return null;

            result.Append("select * from ( ");

            for (int i = 0; i < columns.Count; i++)
            {
                // UNION ALL keeps duplicate values, so the same value can appear more than once
                // among the ten rows.
                if (i > 0)
                    result.Append(" union all ");

                var columnName = columns[i].Item1;

                if (columnName == "Department" || columnName == "InspectionDate" || columnName == "Inspector" || columnName == "GpsDeviceID")
                    continue;

                if (columnName == "AssetClassID")
                {
                    result.AppendFormat("select AssetClassName from AssetClass where AssetClassName like {0} collate nocase ", FilterText);
                }
                else if (columnName == "Upc")
                {
                    result.AppendFormat(
                        "select [{0}] from Assets where [{0}] like {1} collate nocase union all select Upc from AssetTags where Upc like {1} collate nocase ", columnName, FilterText);
                } 
                else
                {
                    result.AppendFormat("select [{0}] from Assets where [{0}] like {1} collate nocase ", columnName, FilterText);
                    // Only this generic branch is limited to the location; AssetClassID and Upc
                    // suggestions ignore locationId. The value is an int and is written into the
                    // text directly.
                    if (locationId.HasValue)
                    {
                        result.AppendFormat(" and LocationID = {0}", locationId);
                    }
                }

                if (i == columns.Count - 1)
                {
                    // The limit applies to the whole union, not to each column separately.
                    result.Append(") limit 10");
                }
                        
            }

            return result.ToString();
        }
    }
}
