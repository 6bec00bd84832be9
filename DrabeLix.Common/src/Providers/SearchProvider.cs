using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Managers;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Configuration;
using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Providers
{
    /// <summary>
    /// Provider to filter list items
    /// </summary>
    public class SearchProvider
    {
        /// <summary>
        /// Assets class manager
        /// </summary>
        private static readonly AssetsClassManager ACM = new AssetsClassManager();

        /// <summary>
        /// CompareInfo
        /// </summary>
        private static CompareInfo compareInfo = CultureInfo.CurrentUICulture.CompareInfo;

        /// <summary>
        /// Determines whether the specified asset item is match filter
        /// </summary>
        /// <param name="item">Assets item</param>
        /// <param name="filter">Filter to compare in searchable fields</param>
        /// <returns>
        /// Determines whether the specified asset item is match filter
        /// </returns>
        public static bool IsMatchFilter(Asset item, string filter)
        {
            // An empty or null filter matches every asset.
            if (string.IsNullOrEmpty(filter))
            {
                // if filter is empty, then return match
                return true;
            }

            DynamicAssetConfiguration config = AssetContext.Instance.AssetConfiguration;
            if (config.Upc.UsedForSearch)
            {
                // Tag matches must equal the filter ignoring case, while the Upc field only has to
                // contain it.
                if (ContainsIgnoreCase(item.Upc, filter) || (config.MultipleAssetTagsSupport && item.AssetTags.Any(tag => tag.Upc.ToLower() == filter.ToLower())))
                {
                    // if any of Upc field contains filter, then return match
                    return true;
                }
            }

            for (int i = 0; i < config.Fields.Count; i++)
            {
                if (config.Fields[i].UsedForSearch)
                {
                    object searchableField = null;
                    // Fields and config.Fields are matched by index, so their order must be the
                    // same.
                    if (config.Fields[i].Column == "AssetClassID")
                    {
                        // Asset class should be selected by its name not ID
                        DrabeLix.Common.Entities.Assets.AssetClass ac = ACM.Get((int)item.Fields[i]);
                        if (ac != null)
                        {
                            searchableField = ac.AssetClassName;
                        }
                    }
                    else
                    {
                        searchableField = item.Fields[i];
                    }

                    if (searchableField != null && ContainsIgnoreCase(searchableField.ToString(), filter))
                    {
                        // if any of searchable fields contains filter, then return match
                        return true;
                    }
                }
            }

            return false;
        }
                
        /// <summary>
        /// Gets list of columns which are used for searching
        /// </summary>
        /// <returns>List of tuples, each of that is Column to search with fields' Data Type</returns>
        public static List<Tuple<string, CompactPropertyType>> SearchableColumns
        {
            get
            {
                List<Tuple<string, CompactPropertyType>> result = new List<Tuple<string, CompactPropertyType>>();

                DynamicAssetConfiguration config = AssetContext.Instance.AssetConfiguration;
                if (config.Upc.UsedForSearch)
                {
                    result.Add(new Tuple<string, CompactPropertyType>("Upc", CompactPropertyType.String));
                }

                for (int i = 0; i < config.Fields.Count; i++)
                {
                    if (config.Fields[i].UsedForSearch)
                    {
                        result.Add(new Tuple<string, CompactPropertyType>(config.Fields[i].Column, config.Fields[i].Type));
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Is SourceString CONTAINS TargentString with case insensitiveness
        /// </summary>
        /// <param name="stringA">Source string</param>
        /// <param name="stringB">Target string</param>
        /// <returns>True if stringB is found within stringA ignoring case, otherwise false</returns>
        public static bool ContainsIgnoreCase(string stringA, string stringB)
        {            
            // Matching uses the current UI culture captured when the class is first used. A null
            // stringA or stringB is passed straight to IndexOf.
            return compareInfo.IndexOf(stringA, stringB, CompareOptions.IgnoreCase) >= 0;
        }
    }
}
