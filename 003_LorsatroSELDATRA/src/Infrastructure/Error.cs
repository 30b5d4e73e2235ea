using System;
using System.Runtime.InteropServices;
using System.Text;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.Properties;

namespace Lorsatro.SELDATRA.Infrastructure
{
    /// <summary>
    /// Describes an error
    /// </summary>
    /// <remarks>
    /// Error instances are immutable.
    /// </remarks>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("f3c52c7e-8172-49eb-baee-bb235e5bdf16")]
    public class Error : IError
    {
        /// <summary>
        /// Spaces added per nesting level when inner exception messages are indented.
        /// </summary>
        private const Int32 NbSpaces = 2;

        /// <summary>
        /// Empty error
        /// </summary>
        private static Error _emptyError;
        /// <summary>
        /// Unknown error
        /// </summary>
        private static Error _unknownError;
        /// <summary>
        /// Error code
        /// </summary>
        private readonly Int64 _code;
        /// <summary>
        /// Detailed message
        /// </summary>
        private readonly String _message;

        /// <summary>
        /// Initializes a new instance of the <see cref="Error"/> class.
        /// </summary>
        /// <param name="exception">Initial thrown exception.</param>
        /// <exception cref="ArgumentNullException">If argument<paramref name="exception"/> is null.</exception>
        public Error(Exception exception)
        {
            // An error built from an exception always has Code 0.
            _message = BuildMessage(Enforce.NotNull(exception));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Error"/> class.
        /// </summary>
        /// <param name="errCode">The error code.</param>
        /// <param name="errMsg">The detailed message.</param>
        public Error(Int64 errCode, String errMsg)
        {
            _code = errCode;
            _message = errMsg;
        }

        /// <summary>
        /// Gets an error instance without message and code.
        /// </summary>
        /// <value>The empty error.</value>
        public static Error Empty
        {
            get
            {
                // A single instance is shared by every caller, which relies on Error being
                // immutable.
                if (_emptyError == null)
                {
                    _emptyError = new Error(0, string.Empty);
                }
                return _emptyError;
            }
        }

        /// <summary>
        /// Gets an error instance for unknown error.
        /// </summary>
        /// <value>The unknown error.</value>
        public static Error Unknown
        {
            get
            {
                if (_unknownError == null)
                {
                    // The exception has no inner exception, so Message is the resource text alone.
                    _unknownError = new Error(new Exception(Resources.UnknownError));
                }
                return _unknownError;
            }
        }

        /// <summary>
        /// Builds the message.
        /// </summary>
        /// <param name="ex">The exception to report.</param>
        /// <returns>The error message.</returns>
        private String BuildMessage(Exception ex)
        {
            // The outer message comes first, then each inner message on its own line, indented two
            // spaces per level. For example, A wrapping B wrapping C gives "A", "  B", "    C".
            var sb = new StringBuilder();
            sb.Append(ex.Message);

            Exception innerEx = ex.InnerException;
            Int32 depth = 1;
            while (innerEx != null)
            {
                sb.AppendLine();
                sb.Append(' ', depth++ * NbSpaces);
                sb.Append(innerEx.Message);

                innerEx = innerEx.InnerException;
            }
            return sb.ToString();
        }
        #region IError Members
        
        public long Code
        {
            get { return (_code); }
        }
        
        public string Message
        {
            get { return (_message); }
        }

        public string StackTrace
        {
            // Always empty: the exception's stack trace is not kept.
            get { return (string.Empty); }
        }
        #endregion

    }
}
