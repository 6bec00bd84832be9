/*
 * One stored log event: UTC time, level as a DiagnosticManager.LogType, source, message and
 * exception text.
 */
using DrabeLix.Common.Managers;
using System;

namespace DrabeLix.Common.Entities
{
  public class LogEntity
  {
    public int ID { get; set; }
    public DateTime EventTimeUtc { get; set; }
    public DiagnosticManager.LogType Level { get; set; }
    public string Source { get; set; }
    public string Message { get; set; }
    public string Exception { get; set; }
  }
}
