/*
 * Builds an IBeaconReader, given the background job start and stop hooks.
 */
namespace CytaNo.Components.Beacon
{
    public interface IBeaconReaderFactory
    {
        IBeaconReader CreateReader(IBackgroundJobImitator backgroundJobImitator);
    }
}
