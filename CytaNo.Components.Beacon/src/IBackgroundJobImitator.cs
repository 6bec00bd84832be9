/*
 * Start and stop pair handed to IBeaconReaderFactory.CreateReader.
 */
namespace CytaNo.Components.Beacon
{
    public interface IBackgroundJobImitator
    {
        void StartBackgroundJob();
        void StopBackgroundJob();
    }
}
