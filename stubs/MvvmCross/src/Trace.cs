// Stand-in for MvvmCross: diagnostic tracing, written to standard error.
using System;

namespace Cirrious.MvvmCross.Interfaces.Platform.Diagnostics
{
    public enum MvxTraceLevel
    {
        Diagnostic,
        Warning,
        Error
    }
}

namespace Cirrious.MvvmCross.Platform.Diagnostics
{
    using Cirrious.MvvmCross.Interfaces.Platform.Diagnostics;

    public static class MvxTrace
    {
        public static void Trace(string message, params object[] args)
        {
            Trace(MvxTraceLevel.Diagnostic, message, args);
        }

        public static void Trace(MvxTraceLevel level, string message, params object[] args)
        {
            TaggedTrace(level, "mvx", message, args);
        }

        /// <summary>
        /// Writes to standard error without the elapsed-time prefix that MvvmCross's own trace
        /// adds.
        /// </summary>
        public static void TaggedTrace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            var text = args == null || args.Length == 0 ? message : string.Format(message, args);
            Console.Error.WriteLine("{0} {1}: {2}", level, tag, text);
        }
    }
}
