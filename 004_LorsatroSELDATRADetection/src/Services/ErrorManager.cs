#region Using

using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.Infrastructure;

#endregion

namespace Lorsatro.SELDATRA.Detection.Services
{
    /// <summary>
    ///   service de gestion des erreurs de la couche Utils
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("0DB58DD6-7946-4c02-ADAB-1661473F0274")]
    public class ErrorManager
    {
        /// <summary>
        /// Holds null until Clear or SetError is first called.
        /// </summary>
        private IError _lastErr;

        /// <summary>
        ///   Initialise une nouvelle instance de la classe <see cref="ErrorManager" />.
        /// </summary>
        public ErrorManager() {}

        /// <summary>
        ///   Réinitialise la dernière erreur
        /// </summary>
        public void Clear()
        {
            _lastErr = Error.Empty;
        }

        /// <summary>
        /// Replaces any earlier error, so only the most recent failure is kept.
        /// </summary>
        public void SetError(System.Exception ex)
        {
            _lastErr = new Error(ex);
        }

        /// <summary>
        ///   retourne la dernière erreur produite
        /// </summary>
        public IError GetLastErr()
        {
            // An error is reported only when it has both a message and a stack trace. An exception
            // that was never thrown has no stack trace and is treated as no error.
            if (_lastErr != null && !string.IsNullOrEmpty(_lastErr.Message) && !string.IsNullOrEmpty(_lastErr.StackTrace))
            {
                return _lastErr;
            }
            return null;
        }

        /// <summary>
        ///   Réinitialise la dernière erreur
        /// </summary>
        public void Reset()
        {
            Clear();
        }

        public void Notify(System.Exception ex)
        {
            SetError(ex);
        }

        public void Notify(ErrorCodes code, string message)
        {
            _lastErr = new Error((long)code, message);
        }

        /// <summary>
        ///   retourne la dernière erreur produite, ou null s'il n'y en a pas
        /// </summary>
        public IError GetLastError()
        {
            return _lastErr == null || string.IsNullOrEmpty(_lastErr.Message) ? null : _lastErr;
        }
    }
}
