/*
 * Describes a disposable BLE find-me scanner; starting it takes find-me options and an async
 * handler that receives a bool.
 */
using System;
using System.Threading.Tasks;
using DrabeLix.Common.Entities.Ble;

namespace DrabeLix.Core.Providers.Ble
{
    public interface IFindMeProvider : IDisposable
    {
        bool TagSupportFindMe { get; }

        Task StartScanningCommand(FindMe findMeOptionsParam, Func<bool, Task> findMeActivatedHandlerParam);

        Task StopScanningCommand();
    }
}
