/*
 * Describes a disposable provider with async start and stop scanning commands.
 */
using System;
using System.Threading.Tasks;

namespace DrabeLix.Core.Providers.Ble
{
    public interface IFixAnkmawayTagProvider : IDisposable
    {
        Task StartScanningCommand();
        Task StopScanningCommand();
    }
}
