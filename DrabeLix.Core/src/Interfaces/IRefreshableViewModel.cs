/*
 * Describes a view model that can be refreshed with optional data and a flag marking the first
 * refresh.
 */
namespace DrabeLix.Core.Interfaces
{
    public interface IRefreshableViewModel
    {
        void Refresh(bool initialRefresh, object data);
    }
}
