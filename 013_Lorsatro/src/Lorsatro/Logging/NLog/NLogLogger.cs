/*
 * Adapts an NLog logger to the ILogger interface: each Log call maps the level to NLog's own level
 * and forwards the message and format arguments unchanged to the wrapped logger.
 */
using System;

namespace Lorsatro.Logging.NLog
{
    internal class NLogLogger : ILogger, IFluentSyntax
    {
        private readonly global::NLog.Logger _logger;

        public NLogLogger(global::NLog.Logger logger)
        {
            _logger = logger;
        }

        private static global::NLog.LogLevel MapLevel(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Debug: return global::NLog.LogLevel.Debug;
                case LogLevel.Info: return global::NLog.LogLevel.Info;
                case LogLevel.Warning: return global::NLog.LogLevel.Warn;
                case LogLevel.Error: return global::NLog.LogLevel.Error;
                // Any level other than the four listed, including a cast value outside the enum,
                // is logged as Fatal.
                default: return global::NLog.LogLevel.Fatal;
            }
        }

        #region ILogger Members

        public void Log(LogLevel level, string message, params object[] args)
        {
            _logger.Log(MapLevel(level), message, args);
        }

        #endregion

        Type IFluentSyntax.GetType()
        {
            return GetType();
        }
    }
}
