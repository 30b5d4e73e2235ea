/*
 * Returns loggers backed by NLog, wrapping the named NLog logger in an NLogLogger.
 */
using NLog;

namespace Lorsatro.Logging.NLog
{
    public class NLogManager : ILogManager
    {
        public ILogger GetLogger(string name)
        {
            return new NLogLogger(global::NLog.LogManager.GetLogger(name));
        }
    }
}
