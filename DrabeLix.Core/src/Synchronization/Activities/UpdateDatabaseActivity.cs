/*
 * Prepares the local database: the asset and location managers create indexes, and the tag,
 * association and user managers add columns. Then it reports completion synchronously, and any
 * exception goes through the base class's error and retry handling.
 */
using DrabeLix.Common.Managers;

namespace DrabeLix.Core.Synchronization.Activities
{
    internal class UpdateDatabaseActivity : SyncActivity
    {
        public override string Title
        {
            get { return string.Empty; }
        }

        protected override void OnExecute()
        {
            new AssetsManager().CreateIndexes();
            new LocationsManager().CreateIndexes();
            var tagsManager = new AssetTagsManager();
            tagsManager.CreateColumns();
            tagsManager.CreateIndexes();
            var upcEpcAssociationsManager = new UpcEpcAssociationsManager();
            upcEpcAssociationsManager.CreateColumns();
            upcEpcAssociationsManager.CreateIndexes();
            new UsersManager().CreateColumns();

            InvokeOnExecuted();
        }
    }
}
