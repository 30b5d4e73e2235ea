/*
 * Declares a read-only contract for a deal process: an identifier, requirement and permission
 * flags, and formatted text.
 */
namespace Lorsatro.SELDATRA.API.Detection
{
    public interface IDealProcess
    {
        string ProcessId { get; }
        bool IsValidationRequired { get; }
        bool IsPasswordRequired { get; }
        bool IsProcessAllowed { get; }
        string FormattedText { get; }
    }
}
