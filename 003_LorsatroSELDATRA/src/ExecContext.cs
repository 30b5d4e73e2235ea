using Lorsatro.SELDATRA.Api;

namespace Lorsatro.SELDATRA
{
    /// <summary>
    /// Holds the licence manager. The execution mode is derived from it on every read.
    /// </summary>
    public class ExecContext
    {
        #region Ctor
        public ExecContext()
        {
            LicenceManager = new LicensingManager();
        }

        #endregion //Ctor

        #region Properties

        /// <summary>
        /// Falls back to Trial whenever the licence is not valid.
        /// </summary>
        public ExecutionMode ExecutionMode
        {
            get
            {
                if (LicenceManager.IsValid)
                    return ExecutionMode.Full;

                return ExecutionMode.Trial;
            }
        }

        public LicensingManager LicenceManager { get; private set; }

        #endregion //Properties
    }
}
