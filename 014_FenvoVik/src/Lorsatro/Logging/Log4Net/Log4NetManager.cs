namespace Lorsatro.Logging.Log4Net
{
    /// <summary>
    /// Wraps each log4net logger so callers depend only on ILogger.
    /// </summary>
    public class Log4NetManager : ILogManager
    {
        public ILogger GetLogger(string name)
        {
            return new Log4NetLogger(log4net.LogManager.GetLogger(name));
        }
    }
}
