/*
 * Describes an activity whose work runs through DoRecursiveJob and returns a bool.
 */
namespace DrabeLix.Core.Synchronization.Activities
{
    public interface IRecursiveActivity
    {
        bool DoRecursiveJob();
    }
}
