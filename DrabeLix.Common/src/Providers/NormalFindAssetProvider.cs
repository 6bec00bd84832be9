/*
 * Loads pages of assets from the Assets table filtered by a stored text, counts them, and looks up
 * or removes single assets. Prepare only records the filter; GetAssets and GetCount each rebuild
 * the same optional where clause from AssetsLoadHelper.GetFilterQuery and bind @filter to the text
 * wrapped in percent signs. Database reads run under the shared DbLocker on a per-call connection.
 * Turning rows into Asset objects and loading their tags happens after that lock is released. Tag
 * lookup and removal are passed on to AssetsManager.
 */
namespace DrabeLix.Common.Providers
{
    using System.Collections.Generic;
    using Entities;
    using Entities.Assets;
    using Managers;
    using System.Text;
    using System.Linq;

    public class NormalFindAssetProvider : ManagerBase, IFindAssetProvider
    {
        /// <summary>
        /// Fixed at construction and forwarded to AssetsManager.GetByTag on every tag lookup.
        /// </summary>
        private readonly bool multipleAssetTagsSupport;

        /// <summary>
        /// Starts empty, so until Prepare receives non-empty text GetAssets and GetCount cover the
        /// whole table.
        /// </summary>
        private string filter = string.Empty;

        public NormalFindAssetProvider(bool multipleAssetTagsSupport)
        {
            this.multipleAssetTagsSupport = multipleAssetTagsSupport;
        }

        public void Prepare(string filter)
        {
            this.filter = filter;
        }

        public List<Asset> GetAssets(int offset, int count, bool loadAssetTags)
        {
            string parameterFilter = null;

            var sqlCommand = new StringBuilder();
            sqlCommand.Append("select * from Assets ");

            if (!string.IsNullOrEmpty(this.filter))
            {
                var filter = new StringBuilder("where ");
                parameterFilter = Utils.AssetsLoadHelper.GetFilterQuery();
                if (!string.IsNullOrEmpty(parameterFilter))
                {
                    parameterFilter = string.Format(" {0}", parameterFilter);
                }

                filter.Append(parameterFilter);
                sqlCommand.Append(filter);
            }

            // No ORDER BY is added, so which rows fall on a page is left to the database; count 50
            // and offset 100 give LIMIT 50 OFFSET 100.
            sqlCommand.AppendFormat(" LIMIT {0} OFFSET {1}", count, offset);

            List<Dictionary<string, object>> assetsResults;
            lock (DbLocker)
            {
                using (var db = this.GetConnection())
                {
                    var cmd = db.CreateCommand(sqlCommand.ToString());

                    if (!string.IsNullOrEmpty(parameterFilter))
                    {
                        cmd.Bind("@filter", "%" + this.filter + "%");
                    }

                    assetsResults = cmd.ExecuteQuery("Assets");
                }
            }

            // Runs outside the lock on the raw row dictionaries; with loadAssetTags set, each
            // asset adds one GetItemsByAssetId call, so a page of 50 makes 50 such calls.
            var manager = new AssetTagsManager();
            var assetsList = new List<Asset>();
            foreach (var row in assetsResults)
            {
                var asset = AssetsManager.GetItem(row);
                // When tags are not requested, AssetTags keeps whatever AssetsManager.GetItem put
                // there.
                if (loadAssetTags)
                {
                    asset.AssetTags = manager.GetItemsByAssetId(asset.ID, asset.GuidID);    
                }

                assetsList.Add(asset);
            }

            return assetsList;
        }

        public int GetCount()
        {
            var sql = new StringBuilder();
            sql.Append("select count(*) from Assets ");
            string parameterFilter = null;

            if (!string.IsNullOrEmpty(this.filter))
            {
                var filter = new StringBuilder("where ");
                parameterFilter = Utils.AssetsLoadHelper.GetFilterQuery();

                if (!string.IsNullOrEmpty(parameterFilter))
                {
                    parameterFilter = string.Format(" {0}", parameterFilter);
                }

                filter.Append(parameterFilter);

                sql.Append(filter);
            }

            lock (DbLocker)
            {
                using (var db = this.GetConnection())
                {
                    var cmd = db.CreateCommand(sql.ToString());

                    if (!string.IsNullOrEmpty(parameterFilter))
                    {
                        cmd.Bind("@filter", "%" + this.filter + "%");
                    }

                    return DBValueToInt(cmd.ExecuteScalar<int>());
                }
            }
        }

        public Asset GetAssetByTag(string tag, Common.Entities.Enums.TagType tagType)
        {
            lock (DbLocker)
            {
                using (var db = this.GetConnection())
                {
                    // DbLocker is held for the whole lookup, and the open connection is passed to
                    // GetByTag and disposed as soon as that call returns.
                    return new AssetsManager().GetByTag(db, tagType, tag, multipleAssetTagsSupport);    
                }
            }
        }

        public void RemoveAssetFromList(int id)
        {
            // Unlike the other members, this takes no DbLocker and opens no connection itself; the
            // removal by ID is left entirely to AssetsManager.Remove.
            new AssetsManager().Remove(id);
        }
    }
}
