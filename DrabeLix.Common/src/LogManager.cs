/*
 * Hands out loggers: every GetLogger call builds a new DatabaseLogger for the given type.
 */
using System;

using DrabeLix.Common.Log;

namespace DrabeLix.Common
{
    public static class LogManager
    {
        public static ILog GetLogger(Type type)
        {
            return new DatabaseLogger(type);
        }
    }
}
