/*
 * Searches the locally synchronized Assets table page by page and offers search predictions,
 * reporting results through callbacks instead of return values. FindAssets and GetCount each build
 * their own SQL text, bind the filter as a contains pattern and run the query under
 * ManagerBase.DbLocker on a connection that is disposed afterwards. FindAssets then calls GetCount
 * for the total, which takes the lock a second time. Both callback entry points first ask
 * CanSearch, which allows a search only when the current user is the user of the last fresh
 * synchronization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Client;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Providers;
using DrabeLix.Common.Utils;
using DrabeLix.Core.Synchronization;

namespace DrabeLix.Core.Providers
{
    public class OfflineSearchAssetProvider : ManagerBase, ISearchAssetProvider
    {
        /// <summary>
        /// When CanSearch fails, the handler still runs with an empty list and a count of zero, so
        /// the caller gets a reply either way.
        /// </summary>
        public void FindAssets(string filter, int page, int pageSize, Action<List<Asset>,int> hadler)
        {
            if (!CanSearch())
            {
                hadler(new List<Asset>(), 0);
                return;
            }

            string query = null;
            var strBuilder = new StringBuilder();

            strBuilder.Append("select * from Assets ");

            if (!string.IsNullOrEmpty(filter))
            {
                var innerStrBuilder = new StringBuilder("where ");

                query = AssetsLoadHelper.GetFilterQuery();

                if (!string.IsNullOrEmpty(query))
                {
                    query = string.Format(" {0}", query);
                }

                innerStrBuilder.Append(query);

                strBuilder.Append(innerStrBuilder);
            }

            // The page is zero-based: page 2 with pageSize 20 gives LIMIT 20 OFFSET 40, which is
            // rows 41 to 60.
            strBuilder.AppendFormat(" LIMIT {0} OFFSET {1}", pageSize, page*pageSize);

            List<Dictionary<string, dynamic>> assetsRaw;

            lock (ManagerBase.DbLocker)
            {
                using (var conn = GetConnection())
                {
                    var command = conn.CreateCommand(strBuilder.ToString());

                    // The parameter is bound only when a filter clause was added. The value wraps
                    // the filter in % on both sides, so "ab" matches any value containing "ab".
                    if (!string.IsNullOrEmpty(query))
                    {
                        command.Bind("@filter", "%" + filter + "%");
                    }

                    assetsRaw = command.ExecuteQuery("Assets");
                }
            }

            // Raw rows are keyed by column name and turned into Asset objects by
            // AssetsManager.GetItem.
            var assets = assetsRaw.Select(AssetsManager.GetItem).ToList();

            // The total comes from a separate count query with the same filter, so it covers every
            // matching row and not just this page.
            var count = GetCount(filter);

            hadler(assets, count);
        }

        public int GetCount(string filter)
        {
            var strBuilder = new StringBuilder();

            strBuilder.Append("select count(*) from Assets ");

            string query = null;

            if (!string.IsNullOrEmpty(filter))
            {
                var innerStrBuilder = new StringBuilder("where ");

                query = AssetsLoadHelper.GetFilterQuery();

                if(!string.IsNullOrEmpty(query))
                {
                    query = string.Format(" {0}", query);
                }

                innerStrBuilder.Append(query);

                strBuilder.Append(innerStrBuilder);
            }

            lock (ManagerBase.DbLocker)
            {
                using (var conn = GetConnection())
                {
                    var command = conn.CreateCommand(strBuilder.ToString());

                    if (!string.IsNullOrEmpty(query))
                    {
                        command.Bind("@filter", "%" + filter + "%");
                    }

                    // The scalar passes through DBValueToInt before it is returned.
                    return DBValueToInt(command.ExecuteScalar<int>());
                }
            }
        }

        public void GetSearchPredictions(string filter, int resultLimit, int? locationId, Action<List<string>> hadler)
        {
            // Unlike FindAssets, a failed check returns without calling the handler.
            if (!CanSearch())
            {
                return;
            }

            var queryString = AssetsLoadHelper.GetPredictionQuery(locationId);
            List<Dictionary<string, dynamic>> assetsRaw;

            lock (ManagerBase.DbLocker)
            {
                using (var conn = GetConnection())
                {
                    var command = conn.CreateCommand(queryString);
                    // Only a trailing % is added, so predictions match values that start with the
                    // filter, unlike the contains match used by FindAssets.
                    command.Bind("@filter", filter + "%");

                    assetsRaw = command.ExecuteQuery("Assets");
                }
            }

            var result = new List<string>();

            foreach (var dictionary in assetsRaw)
            {
                // Each row contributes only its first column value, as text.
                var value = dictionary.Values.First();
                result.Add(value.ToString());
            }

            hadler(result);
        }

        private bool CanSearch()
        {
            var user = AppServiceInfo.Instance.User;
            if (user == null)
            {
                return false;
            }

            var userManager = new SyncUserManager();
            var freshUserId = userManager.GetLastFreshSyncUserID();

            // A null user, an ID of zero or less, or a user other than the last freshly
            // synchronized one all disable local search.
            return user.ID > 0 && user.ID == freshUserId;
        }
    }
}
