/*
 * Runs an async find for one Plugin.BLE device.
 */
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;

namespace DrabeLix.Core.Providers.Ble
{
    public interface IMultiTagFindMeProvider
    {
        Task Find(IDevice device);
    }
}
