/*
 * Describes the sync view model, which has shared state, is told whether a sync profile, locations
 * or an asset list is selected, and can close.
 */
namespace DrabeLix.Core.Synchronization.Interfaces
{
    public interface ISyncViewModel
    {
        SyncSharedState SharedState { get; }

        void SyncProfileSelected();
        void SyncProfileNotSelected();

        void LocationsSelected();
        void LocationsNotSelected();

        void AssetListSelected();
        void AssetListNotSelected();

        void Close();
    }
}
