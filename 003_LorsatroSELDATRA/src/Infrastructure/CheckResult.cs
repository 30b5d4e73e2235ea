namespace Lorsatro.SELDATRA.Infrastructure
{
    /// <summary>
    /// Outcome of the check an engine runs before each safe call: success, or an error code and
    /// message for the error manager.
    /// </summary>
    public class CheckResult
    {
        private CheckResult(bool successful, ErrorCodes errorCode, string errorMsg)
        {
            Successful = successful;
            ErrorCode = errorCode;
            ErrorMsg = errorMsg;
        }

        public bool Successful { get; private set; }

        public ErrorCodes ErrorCode { get; private set; }

        public string ErrorMsg { get; private set; }

        public static CheckResult Success()
        {
            return new CheckResult(true, 0, string.Empty);
        }

        public static CheckResult Failure(ErrorCodes errorCode, string errorMsg)
        {
            return new CheckResult(false, errorCode, errorMsg);
        }
    }
}
