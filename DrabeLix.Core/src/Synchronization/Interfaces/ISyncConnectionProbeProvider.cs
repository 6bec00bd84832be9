/*
 * Supplies a SyncConnectionProbe instance.
 */
namespace DrabeLix.Core.Synchronization.Interfaces
{
    public interface ISyncConnectionProbeProvider
    {
        SyncConnectionProbe GetInstance();
    }
}
