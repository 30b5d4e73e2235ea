/*
 * An exception type for an expired session, with an optional message.
 */
using System;
namespace Lorsatro.SELDATRA.Detection.Services {

	public class SessionTimeOutException : Exception {
		public SessionTimeOutException() {
		}

		public SessionTimeOutException(string message) : base(message) {
		}
	}
}
