/*
 * Provides events for when a long-running process starts, when its caption changes and when it
 * stops.
 */
using System;

namespace DrabeLix.Core.Interfaces
{
    public interface ILongRunningProcessSource
    {
        event EventHandler<LongRunningProcessEventArgs> ProcessStarted;
        event EventHandler<LongRunningProcessWithCaptionEventArgs> UpdateCaption;
        event EventHandler ProcessStoped;
    }
}
