/*
 * Four message severity levels, ordered from Information (0) to Critical (3).
 */
namespace Lorsatro
{
    public enum Severity
    {
        Information = 0,
        Warning = 1,
        Error = 2,
        Critical = 3
    }
}
