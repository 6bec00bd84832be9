/*
 * Describes a view model that saves, loads, restores and removes its InstanceState. Flags turn on
 * state support, instance-state restore and child-view restore.
 */
using DrabeLix.Common.Configuration;

namespace DrabeLix.Core.Interfaces
{
    public interface ISavedStateViewModel
    {
        bool IsSupportInstanceState { get; set;}
        bool IsRestoreChildInstanceView { get; set;}
        bool IsRestoreInstanceState { get;set;}
        InstanceState InstanceState { get;}

        void RemoveInstanceState();

        void SaveInstanceState();

        void LoadInstanceState();

        void RestoreInstanceState();
        void RestoreChildView();
    }
}
