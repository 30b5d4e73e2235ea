using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.SELDATRA.Internal;

namespace Lorsatro.SELDATRA.Detection.Services
{
    /// <summary>
    /// Runs the server-side process that must precede viewing a deal or downloading its DIE: the
    /// server decides whether the action is allowed (remaining imports) and whether the user must
    /// confirm it, with a password when asked. The confirmation comes from the
    /// UserValidationRequired event of the engine.
    /// </summary>
    internal class DealProcessManager
    {
        private readonly ExecContext _context;

        public DealProcessManager(ExecContext context)
        {
            _context = context;
        }

        public bool Process(int dealId, ActionType actionType)
        {
            IInternalDetectionEngine engine = _context.InternalDetectionEngine;
            IDealProcess process = engine.InitDealProcess(actionType, dealId);

            if (!process.IsProcessAllowed)
            {
                // A refusal of the server carries its text; a failed call is already reported.
                if (!string.IsNullOrEmpty(process.FormattedText))
                    _context.DetectionErrorManager.Notify(ErrorCodes.FeatureNotAvailable, process.FormattedText);
                return false;
            }

            if (!process.IsValidationRequired)
                return true;

            string password = null;
            bool isValidated = false;
            ((DetectionEngine)_context.DetectionEngine).Events.OnUserValidationRequired(ref password, ref isValidated);

            return isValidated && engine.ValidateDealProcess(process.ProcessId, password);
        }
    }
}
