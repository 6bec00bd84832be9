/*
 * Lists and undoes asset associations stored in the AssociatedAssets table, working from a sorted
 * in-memory ID list kept in the inherited assetChunks. Initialize or Prepare fills that list by
 * selecting matching IDs, wrapping each in an AssetChunk and sorting. GetCount reports its length,
 * and the paging methods map positions in it to full rows fetched in batches of 500.
 * UndoAssociations also works in batches of 500, clearing Upc and Epc on Assets before deleting
 * the matching AssociatedAssets rows; the ID list is not reloaded afterwards, so a later Prepare
 * or Initialize call is what drops those IDs.
 */
namespace DrabeLix.Common.Providers
{
    using System.Collections.Generic;
    using Entities.Assets;
    using Managers;
    using System;
    using System.Linq;
    using System.Globalization;
    using Configuration.Enums;
    using Utils;
    using Cirrious.MvvmCross.Plugins.Sqlite;
    using System.Text;

    public class OfflineAssociationsUndoAssetProvider :
        FastLoadAssetsManager,
        IAssociationsUndoAssetProvider
    {
        /// <summary>
        /// Pagination data chunk
        /// </summary>
        public const int PaginationSize = 200;

        public OfflineAssociationsUndoAssetProvider() : 
            base(false)
        {
        }

        public int GetPaginationSize()
        {
            return PaginationSize;
        }

        public void Initialize()
        {
            this.LoadAssetChunks();
        }

        /// <summary>
        /// Reloads immediately instead of waiting for a query; the dirty flag is cleared because
        /// LoadAssetChunks sorts the fresh list itself.
        /// </summary>
        public void Prepare(string filter)
        {
            filterText = filter;
            this.IsAssetChunksListDirty = false;
            this.LoadAssetChunks();
        }

        public List<Asset> GetAssets(
            PaginationInfo paginationInfo,
            SortAssetsType sortAssetsType)
        {
            // The total is re-read from the chunk list on every call, and CurrentAssetsCount gets
            // the page's end index, not its size: with 450 IDs, page 0 gives offset 0 and count
            // 200, while page 2 gives offset 400 and count 450, so 50 assets are fetched.
            paginationInfo.TotalAssets = this.GetCount();

            var offset = paginationInfo.CurrentPageNumber * PaginationSize;

            var count = ((offset + PaginationSize) < paginationInfo.TotalAssets) ? 
                (offset + PaginationSize) : paginationInfo.TotalAssets;

            paginationInfo.CurrentAssetsCount = count;

            return this.GetAssets(offset, count - offset, sortAssetsType, false);
        }

        /// <summary>
        /// Exceptions do not propagate: they end up in message, which stays null on success.
        /// Batches run one after another, so a failure in a later batch leaves the earlier batches'
        /// updates and deletes in place and skips the recalculation.
        /// </summary>
        public virtual void UndoAssociations(List<int> ids, out string message)
        {
            message = null;
            try
            {
                // An empty list makes no database call and skips the recalculation.
                if (ids.Count > 0)
                {
                    // We can pass only 1200 params at once
                    const int maxInsertParams = 1200;

                    // So process in chunks
                    int startIndex = 0;
                    int affectedLength;
                    // Each pass takes up to 500 IDs and repeats only while the last batch was
                    // full, so 1200 IDs run as 500, 500 and 200.
                    do
                    {
                        // Get current chunk
                        var subIds = ids.GetRange(startIndex, Math.Min(500, ids.Count - startIndex));
                        affectedLength = subIds.Count;

                        // Join them
                        var newIds = string.Join(",", 
                            subIds.Take(maxInsertParams).Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray());

                        lock (DbLocker)
                        {
                            using (var conn = this.GetConnection())
                            {
                                // IDs are written into the SQL as invariant-culture integers
                                // rather than bound as parameters; Assets rows lose Upc and Epc
                                // before their association rows are deleted.
                                conn.CreateCommand(
                                    string.Format(@"update Assets set Upc=null, Epc=null where ID in ({0})", newIds))
                                    .ExecuteNonQuery();   
                            }
                        }
                        lock (DbLocker)
                        {
                            using (var conn = this.GetConnection())
                            {
                                conn.CreateCommand(
                                    string.Format(@"delete from AssociatedAssets where ID in ({0})", newIds))
                                    .ExecuteNonQuery();
                            }
                        }
                        startIndex += 500;
                    } while (affectedLength == 500);

                    new AssetsManager().CalculateUnassociatedAssetsForLocations();
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }

        /// <summary>
        /// Returns assets in sorted chunk-list order rather than the query's ModificationTime
        /// order, because rows are first collected into a dictionary by ID and then picked out in
        /// subIds order. Every ID in the requested range must still have an AssociatedAssets row,
        /// or that dictionary lookup throws.
        /// </summary>
        public override List<Asset> GetAssets(
            int offset,
            int count,
            SortAssetsType sortAssetsType,
            bool loadAssetTags)
        {
            var assets = new Dictionary<int, Asset>();
            // Re-sorts only when the list is marked dirty, so positions stay stable from one page
            // to the next.
            if (this.IsAssetChunksListDirty)
            {
                this.assetChunks.Sort(AssetChunk.CompareAssetChunks);
                this.IsAssetChunksListDirty = false;
            }

            var assetsList = new List<Asset>();

            if (this.assetChunks.Count > 0)
            {
                var newOffset = new List<int>();
                // Positions past the end of the list stop the loop and negative ones are skipped;
                // offset 190 and count 20 over 200 IDs yield the last 10 IDs.
                for (var i = offset; i < offset + count; i++)
                {
                    if (i >= this.assetChunks.Count)
                    {
                        break;
                    }

                    if (i >= 0)
                    {
                        newOffset.Add(this.assetChunks[i].ID);
                    }
                }

                // We can pass only 1200 params at once, so process in chunks
                const int maxInsertParams = 1200;
                int startIndex = 0, affectedLength;
                do
                {
                    // Get current chunk
                    var subIds = newOffset.GetRange(startIndex, Math.Min(500, newOffset.Count - startIndex));
                    affectedLength = subIds.Count;

                    // Join them
                    var ids = string.Join(",",
                        subIds.Take(maxInsertParams).Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray());

                    lock (DbLocker)
                    {
                        using (var db = this.GetConnection())
                        {
                            var cmd = db.CreateCommand(
                                string.Format(@"select * from AssociatedAssets where ID in ({0}) order by ModificationTime DESC", ids));

                            foreach (var asset in cmd.ExecuteQuery("AssociatedAssets")
                                .Select(row => AssetsManager.GetItem(row, false)))
                            {
                                assets[asset.ID] = asset;                                
                            }

                            assetsList.AddRange(subIds.Select(assetId => assets[assetId]));
                        }
                    }
                    startIndex += 500;
                } while (affectedLength == 500);
            }

            return assetsList;
        }

        public override int GetCount()
        {
            return this.assetChunks.Count;
        }

        /// <summary>
        /// Clears, reloads and sorts in that order, so the list holds only IDs matching the current
        /// filter.
        /// </summary>
        private void LoadAssetChunks()
        {
            this.assetChunks.Clear();

            this.Load();

            this.assetChunks.Sort(AssetChunk.CompareAssetChunks);
        }

        private void Load()
        {
            string parameterFilter = null;
            string notFilterClause = string.Empty;
            // The where keyword is always present, so the empty-filter branch appends 1=1 to
            // complete the statement.
            var filter = new StringBuilder("select ID from AssociatedAssets where ");
            if (!string.IsNullOrEmpty(this.filterText))
            {
                parameterFilter = Utils.AssetsLoadHelper.GetFilterQuery();

                if (!string.IsNullOrEmpty(parameterFilter))
                {
                    parameterFilter = string.Format(" {0} ", parameterFilter);
                }

                filter.Append(parameterFilter);
            }
            else
            {
                notFilterClause = " 1=1 ";
            }

            filter.Append(notFilterClause);

            lock (DbLocker)
            {
                using (var db = this.GetConnection())
                {
                    var cmd = db.CreateCommand(filter.ToString());

                    if (!string.IsNullOrEmpty(parameterFilter))
                    {
                        cmd.Bind("@filter", "%" + this.filterText + "%");
                    }

                    var rows = cmd.ExecuteQuery("AssociatedAssets");

                    foreach (var row in rows)
                    {
                        // The ID value is cast directly to int, so the row must hold it as a boxed
                        // int.
                        var id = (int)row["ID"];
                        // Every loaded chunk starts with status NotFound.
                        this.assetChunks.Add(new AssetChunk(id, Entities.Enums.AssetSelectionStatus.NotFound));
                    }
                }
            }
        }

    }
}
