/*
 * Four severity levels, with values rising from Information, 0, to Critical, 3.
 */
namespace Lorsatro
{
    public enum Severity
    {
        Information,
        Warning,
        Error,
        Critical
    }
}
