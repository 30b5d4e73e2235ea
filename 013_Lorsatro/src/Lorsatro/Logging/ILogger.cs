/*
 * Logs a message at a LogLevel, along with a params argument list.
 */
namespace Lorsatro.Logging
{
    public interface ILogger : IFluentSyntax
    {
        void Log(LogLevel level, string message, params object[] args);
    }
}
