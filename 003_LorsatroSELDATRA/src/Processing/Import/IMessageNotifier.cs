/*
 * Receives import messages, each tagged with a Severity.
 */
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.Processing.Import
{
    public interface IMessageNotifier
    {
        void Notify(Severity severity, string message);
    }
}
