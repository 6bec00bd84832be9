/*
 * Implements ILog for one source type: each of the ten level methods stores the entry through a
 * DiagnosticManager only when that level is enabled, then forwards the message to the MvvmCross
 * trace regardless. A level counts as enabled when its flag in the diagnostic configuration is set
 * and the storage check allows writing; both parts are computed on first read and cached in
 * nullable fields for the life of the logger. The configuration is taken from ConfigurationManager
 * when the whole chain is present; otherwise a fallback with only Fatal and Error switched on is
 * used. No call order is required.
 */
using System;
using System.Runtime.CompilerServices;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Managers;

namespace DrabeLix.Common.Log
{
  public class DatabaseLogger : ILog
  {
    #region Fields

    /// <summary>
    /// Its FullName becomes the source recorded with every stored entry.
    /// </summary>
    private readonly Type sourceType;
    /// <summary>
    /// Each logger owns its own manager, created in the constructor and used both for the storage
    /// check and for every write.
    /// </summary>
    private readonly DiagnosticManager logManager;
    /// <summary>
    /// Null means not computed yet; once set, each cached flag keeps its value for this logger's
    /// lifetime, so an existing instance does not pick up later configuration changes.
    /// </summary>
    private bool? canStore;
    private bool? isDebugEnabled;
    private bool? isInfoEnabled;
    private bool? isWarnEnabled;
    private bool? isErrorEnabled;
    private bool? isFatalEnabled;

    #endregion

    #region Constructor

    public DatabaseLogger(Type type)
    {
      sourceType = type;
      logManager = new DiagnosticManager();
    }

    #endregion

    #region Private Properties

    /// <summary>
    /// Re-read on every access. The fallback is a new object with only Fatal and Error on and
    /// MaximumNumberOfEventsOnClientSide left at 0, so without configuration CanStore is true and
    /// Error and Fatal entries are stored.
    /// </summary>
    private DrabeLix.Common.Entities.DiagnosticConfiguration DiagnosticConfiguration
    {
      get
      {
        if (ConfigurationManager.Instance?.ApplicationConfiguration?.AssetConfiguration?.DiagnosticConfiguration != null)
        {
          return ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.DiagnosticConfiguration;
        }
        else
        {
          return new DrabeLix.Common.Entities.DiagnosticConfiguration
          {
            IsFatalEnabled = true,
            IsErrorEnabled = true
          };
        }
      }
    }

    private bool CanStore
    {
      get
      {
        // A cap of 0 short-circuits to true without touching the store; any other cap, such as
        // 500, is passed to CanStoreMessages, and its first answer is kept for this logger.
        if (!canStore.HasValue)
        {
          canStore = (DiagnosticConfiguration.MaximumNumberOfEventsOnClientSide == 0 || logManager.CanStoreMessages(DiagnosticConfiguration.MaximumNumberOfEventsOnClientSide));
        }
        return (bool)canStore;
      }
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Every level property follows this shape: the configured flag AND CanStore, cached on first
    /// read. Because &amp;&amp; short-circuits, the storage check runs only once some level is
    /// configured on.
    /// </summary>
    public bool IsDebugEnabled
    {
      get
      {
        if (!isDebugEnabled.HasValue)
        {
          isDebugEnabled =  (DiagnosticConfiguration.IsDebugEnabled && CanStore);
        }
        return (bool)isDebugEnabled;
      }
    }

    public bool IsInfoEnabled
    {
      get
      {
        if (!isInfoEnabled.HasValue)
        {
          isInfoEnabled = (DiagnosticConfiguration.IsInfoEnabled && CanStore);
        }
        return (bool)isInfoEnabled;
      }
    }

    public bool IsWarnEnabled
    {
      get
      {
        if (!isWarnEnabled.HasValue)
        {
          isWarnEnabled = (DiagnosticConfiguration.IsWarnEnabled && CanStore);
        }
        return (bool)isWarnEnabled;
      }
    }

    public bool IsErrorEnabled
    {
      get
      {
        if (!isErrorEnabled.HasValue)
        {
          isErrorEnabled = (DiagnosticConfiguration.IsErrorEnabled && CanStore);
        }
        return (bool)isErrorEnabled;
      }
    }

    public bool IsFatalEnabled
    {
      get
      {
        if (!isFatalEnabled.HasValue)
        {
          isFatalEnabled = (DiagnosticConfiguration.IsFatalEnabled && CanStore);
        }
        return (bool)isFatalEnabled;
      }
    }

    #endregion
    #region Public Methods

    /// <summary>
    /// When enabled, stores the message text, the source type's name, an empty exception field, and
    /// the caller's member name and line supplied by the caller-info attributes. The message must
    /// not be null, because ToString is called on it on both the stored and the traced path.
    /// </summary>
    public void Debug(object message, [CallerMemberName] string memberName = null, [CallerLineNumber] int sourceLineNumber = 0)
    {
      if (IsDebugEnabled)
      {
        logManager.Log(DiagnosticManager.LogType.Debug,
          message.ToString(),
          sourceType.FullName,
          string.Empty,
          memberName,
          sourceLineNumber);
      }
      // Traced whether or not storing is enabled; Debug and Info both use the Diagnostic trace
      // level.
      Cirrious.MvvmCross.Platform.Diagnostics.MvxTrace.Trace(Cirrious.MvvmCross.Interfaces.Platform.Diagnostics.MvxTraceLevel.Diagnostic, message.ToString());
    }

    /// <summary>
    /// Same as the message-only overload, but the exception's ToString text, which includes its
    /// type, message and stack trace, fills the exception field; the trace line still carries only
    /// the message.
    /// </summary>
    public void Debug(object message, Exception exception, [CallerMemberName] string memberName = null, [CallerLineNumber] int sourceLineNumber = 0)
    {
      if (IsDebugEnabled)
      {
        logManager.Log(
          DiagnosticManager.LogType.Debug,
          message.ToString(),
          sourceType.FullName,
          exception.ToString(),
          memberName,
          sourceLineNumber);
      }
      Cirrious.MvvmCross.Platform.Diagnostics.MvxTrace.Trace(Cirrious.MvvmCross.Interfaces.Platform.Diagnostics.MvxTraceLevel.Diagnostic, message.ToString());
    }

    public void Info(object message, [CallerMemberName] string memberName = null, [CallerLineNumber] int sourceLineNumber = 0)
    {
      if (IsInfoEnabled)
      {
        logManager.Log(
          DiagnosticManager.LogType.Info,
          message.ToString(),
          sourceType.FullName,
          string.Empty,
          memberName,
          sourceLineNumber);
      }
      Cirrious.MvvmCross.Platform.Diagnostics.MvxTrace.Trace(Cirrious.MvvmCross.Interfaces.Platform.Diagnostics.MvxTraceLevel.Diagnostic, message.ToString());
    }

    public void Info(object message, Exception exception, [CallerMemberName] string memberName = null, [CallerLineNumber] int sourceLineNumber = 0)
    {
      if (IsInfoEnabled)
      {
        logManager.Log(
          DiagnosticManager.LogType.Info,
          message.ToString(),
          sourceType.FullName,
          exception.ToString(),
          memberName,
          sourceLineNumber);
      }
      Cirrious.MvvmCross.Platform.Diagnostics.MvxTrace.Trace(Cirrious.MvvmCross.Interfaces.Platform.Diagnostics.MvxTraceLevel.Diagnostic, message.ToString());
    }

    public void Warn(object message, [CallerMemberName] string memberName = null, [CallerLineNumber] int sourceLineNumber = 0)
    {
      if (IsWarnEnabled)
      {
        logManager.Log(
          DiagnosticManager.LogType.Warn,
          message.ToString(),
          sourceType.FullName,
          string.Empty,
          memberName,
          sourceLineNumber);
      }
      // Warn entries, with or without an exception, go to the trace at Warning level.
      Cirrious.MvvmCross.Platform.Diagnostics.MvxTrace.Trace(Cirrious.MvvmCross.Interfaces.Platform.Diagnostics.MvxTraceLevel.Warning, message.ToString());
    }

    public void Warn(object message, Exception exception, [CallerMemberName] string memberName = null, [CallerLineNumber] int sourceLineNumber = 0)
    {
      if (IsWarnEnabled)
      {
        logManager.Log(
          DiagnosticManager.LogType.Warn,
          message.ToString(),
          sourceType.FullName,
          exception.ToString(),
          memberName,
          sourceLineNumber);
      }
      Cirrious.MvvmCross.Platform.Diagnostics.MvxTrace.Trace(Cirrious.MvvmCross.Interfaces.Platform.Diagnostics.MvxTraceLevel.Warning, message.ToString());
    }

    public void Error(object message, [CallerMemberName] string memberName = null, [CallerLineNumber] int sourceLineNumber = 0)
    {
      if (IsErrorEnabled)
      {
        logManager.Log(
          DiagnosticManager.LogType.Error,
          message.ToString(),
          sourceType.FullName,
          string.Empty,
          memberName,
          sourceLineNumber);
      }
      Cirrious.MvvmCross.Platform.Diagnostics.MvxTrace.Trace(Cirrious.MvvmCross.Interfaces.Platform.Diagnostics.MvxTraceLevel.Error, message.ToString());
    }

    public void Error(object message, Exception exception, [CallerMemberName] string memberName = null, [CallerLineNumber] int sourceLineNumber = 0)
    {
      if (IsErrorEnabled)
      {
        // exception.ToString runs only inside this check, so a null exception fails only when
        // Error is enabled.
        logManager.Log(
          DiagnosticManager.LogType.Error,
          message.ToString(),
          sourceType.FullName,
          exception.ToString(),
          memberName,
          sourceLineNumber);
      }
      Cirrious.MvvmCross.Platform.Diagnostics.MvxTrace.Trace(Cirrious.MvvmCross.Interfaces.Platform.Diagnostics.MvxTraceLevel.Error, message.ToString());
    }

    public void Fatal(object message, [CallerMemberName] string memberName = null, [CallerLineNumber] int sourceLineNumber = 0)
    {
      if (IsFatalEnabled)
      {
        logManager.Log(
          DiagnosticManager.LogType.Fatal,
          message.ToString(),
          sourceType.FullName,
          string.Empty,
          memberName,
          sourceLineNumber);
      }
      // Fatal is traced at the Error level, the same as Error; the distinction survives only in
      // the stored entry.
      Cirrious.MvvmCross.Platform.Diagnostics.MvxTrace.Trace(Cirrious.MvvmCross.Interfaces.Platform.Diagnostics.MvxTraceLevel.Error, message.ToString());
    }

    public void Fatal(object message, Exception exception, [CallerMemberName] string memberName = null, [CallerLineNumber] int sourceLineNumber = 0)
    {
      if (IsFatalEnabled)
      {
        logManager.Log(
          DiagnosticManager.LogType.Fatal,
          message.ToString(),
          sourceType.FullName,
          exception.ToString(),
          memberName,
          sourceLineNumber);
      }
      Cirrious.MvvmCross.Platform.Diagnostics.MvxTrace.Trace(Cirrious.MvvmCross.Interfaces.Platform.Diagnostics.MvxTraceLevel.Error, message.ToString());
    }

    #endregion
  }
}
