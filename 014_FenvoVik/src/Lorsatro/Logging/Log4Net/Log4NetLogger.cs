/*
 * Adapts a log4net ILog to ILogger. The message is formatted only when arguments exist, then sent
 * to the log4net method matching its level.
 */
using System;
using log4net;

namespace Lorsatro.Logging.Log4Net
{
    internal class Log4NetLogger : ILogger, IFluentSyntax
    {
        private readonly ILog _log;

        public Log4NetLogger(ILog log)
        {
            _log = log;
        }

        public void Log(LogLevel level, string message, params object[] args)
        {
            // Passing the message through unformatted when there are no arguments keeps literal
            // braces in plain messages from throwing FormatException.
            var text = args == null || args.Length == 0 ? message : string.Format(message, args);
            switch (level)
            {
                case LogLevel.Debug: _log.Debug(text); break;
                case LogLevel.Info: _log.Info(text); break;
                case LogLevel.Warning: _log.Warn(text); break;
                case LogLevel.Error: _log.Error(text); break;
                // Critical, and any level not listed above, is written as Fatal.
                default: _log.Fatal(text); break;
            }
        }

        Type IFluentSyntax.GetType()
        {
            return GetType();
        }
    }
}
