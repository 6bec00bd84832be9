/*
 * Supplies the ILog for a given Type, giving each class its own logger.
 */
namespace DrabeLix.Common.Log
{
  using System;

  public interface ILoggerFactory
  {
    ILog GetLogger(Type type);
  }
}
