/*
 * Logging levels, with underlying values rising from Debug, 0, to Critical, 4.
 */
namespace Lorsatro.Logging
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error,
        Critical
    }
}
