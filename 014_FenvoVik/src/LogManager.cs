using System.Diagnostics;
using System.Runtime.CompilerServices;
using Lorsatro.Logging;
using Lorsatro.Logging.Log4Net;
using Lorsatro.Logging.NLog;

namespace FenvoVik
{
    /// <summary>
    /// Hands out loggers named after the calling class, from NLog until UseLog4Net is called.
    /// </summary>
    public static class LogManager
    {
        private static ILogManager _manager = new NLogManager();

        public static void UseLog4Net()
        {
            _manager = new Log4NetManager();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILogger GetCurrentClassLogger()
        {
            return _manager.GetLogger(new StackFrame(1, false).GetMethod().DeclaringType.FullName);
        }
    }
}
