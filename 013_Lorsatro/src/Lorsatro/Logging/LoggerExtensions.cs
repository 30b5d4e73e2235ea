/*
 * Gives each log level its own extension call on any ILogger. Each call passes its level, message
 * and arguments straight to ILogger.Log, so any formatting is left to the logger implementation.
 */
using System;
using Lorsatro.Logging;

namespace Lorsatro
{
    /// <summary>
    /// The per-level calls that the callers make on an ILogger; each one goes to ILogger.Log.
    /// </summary>
    public static class LoggerExtensions
    {
        public static void Debug(this ILogger logger, string message, params object[] args)
        {
            logger.Log(LogLevel.Debug, message, args);
        }

        public static void Info(this ILogger logger, string message, params object[] args)
        {
            logger.Log(LogLevel.Info, message, args);
        }

        public static void Warning(this ILogger logger, string message, params object[] args)
        {
            logger.Log(LogLevel.Warning, message, args);
        }

        public static void Error(this ILogger logger, string message, params object[] args)
        {
            logger.Log(LogLevel.Error, message, args);
        }

        public static void Critical(this ILogger logger, string message, params object[] args)
        {
            logger.Log(LogLevel.Critical, message, args);
        }

        /// <summary>
        /// The exception is the single argument of the template "{0}". A logger that formats with
        /// string.Format therefore writes exception.ToString(), stack trace included, and braces
        /// inside the exception text are never parsed as placeholders.
        /// </summary>
        public static void Error(this ILogger logger, Exception exception)
        {
            logger.Log(LogLevel.Error, "{0}", exception);
        }

        public static void Critical(this ILogger logger, Exception exception)
        {
            logger.Log(LogLevel.Critical, "{0}", exception);
        }
    }
}
