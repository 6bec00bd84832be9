/*
 * Static logging helpers that forward a format string and its arguments to MvxTrace at diagnostic,
 * warning or error level, each under the same tag.
 */
using Cirrious.MvvmCross.Interfaces.Platform.Diagnostics;
using Cirrious.MvvmCross.Platform.Diagnostics;

namespace DrabeLix.Core
{
    public class Trace
    {
        /// <summary>
        /// Shared tag attached to every entry written by these three methods.
        /// </summary>
        private const string Tag = "DrabeLix";
        public static void Info(string message, params object[] args)
        {
            MvxTrace.TaggedTrace(MvxTraceLevel.Diagnostic, Tag, message, args);
        }

        public static void Warn(string message, params object[] args)
        {
            MvxTrace.TaggedTrace(MvxTraceLevel.Warning, Tag, message, args);
        }

        public static void Error(string message, params object[] args)
        {
            MvxTrace.TaggedTrace(MvxTraceLevel.Error, Tag, message, args);
        }
    }
}
