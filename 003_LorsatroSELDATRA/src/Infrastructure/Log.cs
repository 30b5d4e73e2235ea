/*
 * Loads the NLog configuration from a resource string once, in the static constructor, and exposes
 * one wrapped logger. Every message passes through ShiftedLogger, which prefixes spaces according
 * to a per-thread depth that callers raise and lower in pairs.
 */
using System.IO;
using System.Xml;
using Lorsatro.Logging;
using Lorsatro.Logging.NLog;
using Lorsatro.SELDATRA.Properties;

namespace Lorsatro.SELDATRA.Infrastructure
{
    /// <summary>
    /// The application log: one NLog logger set up from the NLog configuration held in the
    /// resources. The shift indents the messages of nested calls (see Chronometer).
    /// </summary>
    public static class Log
    {
        private const string LoggerName = "SELDATRA";
        private const int ShiftWidth = 2;

        private static readonly ILogger _default;

        /// <summary>
        /// ThreadStatic gives each thread its own depth starting at zero, so nesting on one thread
        /// does not indent another thread's lines.
        /// </summary>
        [System.ThreadStatic]
        private static int _shift;

        static Log()
        {
            global::NLog.LogManager.Configuration = new global::NLog.Config.XmlLoggingConfiguration(
                XmlReader.Create(new StringReader(Resources.NLog)), null);
            _default = new ShiftedLogger(new NLogManager().GetLogger(LoggerName));
        }

        public static ILogger Default
        {
            get { return _default; }
        }

        public static void IncreaseShift()
        {
            _shift++;
        }

        public static void DecreaseShift()
        {
            // The guard keeps the depth from going negative when DecreaseShift runs more often
            // than IncreaseShift.
            if (_shift > 0)
                _shift--;
        }

        private class ShiftedLogger : ILogger
        {
            private readonly ILogger _inner;

            public ShiftedLogger(ILogger inner)
            {
                _inner = inner;
            }

            public void Log(LogLevel level, string message, params object[] args)
            {
                // Indentation is two spaces per level, so at depth 3 the message gets six leading
                // spaces.
                _inner.Log(level, new string(' ', _shift * ShiftWidth) + message, args);
            }

            System.Type IFluentSyntax.GetType()
            {
                return GetType();
            }
        }
    }
}
