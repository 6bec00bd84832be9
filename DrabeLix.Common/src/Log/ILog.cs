/*
 * Logging contract with five levels, each with an enabled flag and a pair of methods, one of which
 * also takes an exception. Callers normally pass only the message and the exception. memberName
 * and sourceLineNumber are then filled automatically with the calling member's name and source
 * line, so a Warn call inside FillProperties logs "FillProperties" as its member. Passing them
 * explicitly overrides those values.
 */
using System;

namespace DrabeLix.Common.Log
{
  public interface ILog
  {
    /// <summary>
    /// One flag per level, in the same order as the method pairs below, reporting whether that
    /// level is on.
    /// </summary>
    bool IsDebugEnabled { get; }
    bool IsInfoEnabled { get; }
    bool IsWarnEnabled { get; }
    bool IsErrorEnabled { get; }
    bool IsFatalEnabled { get; }
    /// <summary>
    /// The message is typed object, so any value can be passed, and turning it into text is up to
    /// the implementation.
    /// </summary>
    void Debug(object message, [System.Runtime.CompilerServices.CallerMemberNameAttribute] string memberName = null, [System.Runtime.CompilerServices.CallerLineNumberAttribute] int sourceLineNumber = 0);
    void Debug(object message, Exception exception, [System.Runtime.CompilerServices.CallerMemberNameAttribute] string memberName = null, [System.Runtime.CompilerServices.CallerLineNumberAttribute] int sourceLineNumber = 0);
    void Info(object message, [System.Runtime.CompilerServices.CallerMemberNameAttribute] string memberName = null, [System.Runtime.CompilerServices.CallerLineNumberAttribute] int sourceLineNumber = 0);
    void Info(object message, Exception exception, [System.Runtime.CompilerServices.CallerMemberNameAttribute] string memberName = null, [System.Runtime.CompilerServices.CallerLineNumberAttribute] int sourceLineNumber = 0);
    void Warn(object message, [System.Runtime.CompilerServices.CallerMemberNameAttribute] string memberName = null, [System.Runtime.CompilerServices.CallerLineNumberAttribute] int sourceLineNumber = 0);
    void Warn(object message, Exception exception, [System.Runtime.CompilerServices.CallerMemberNameAttribute] string memberName = null, [System.Runtime.CompilerServices.CallerLineNumberAttribute] int sourceLineNumber = 0);
    void Error(object message, [System.Runtime.CompilerServices.CallerMemberNameAttribute] string memberName = null, [System.Runtime.CompilerServices.CallerLineNumberAttribute] int sourceLineNumber = 0);
    void Error(object message, Exception exception, [System.Runtime.CompilerServices.CallerMemberNameAttribute] string memberName = null, [System.Runtime.CompilerServices.CallerLineNumberAttribute] int sourceLineNumber = 0);
    void Fatal(object message, [System.Runtime.CompilerServices.CallerMemberNameAttribute] string memberName = null, [System.Runtime.CompilerServices.CallerLineNumberAttribute] int sourceLineNumber = 0);
    void Fatal(object message, Exception exception, [System.Runtime.CompilerServices.CallerMemberNameAttribute] string memberName = null, [System.Runtime.CompilerServices.CallerLineNumberAttribute] int sourceLineNumber = 0);
  }
}
