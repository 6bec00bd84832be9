/*
 * Describes one log entry shown as a level, an event time and a message, all as strings.
 */
using DrabeLix.Common;

namespace DrabeLix.Core.Interfaces
{
    public interface ILogListItem
    {
        string Level { get; }

        string EventTime { get; }

        string Message { get; }
    }
}
