#region Using directives

using System;

#endregion

namespace Lorsatro.SELDATRA.Detection.Services
{
	/// <summary>
	/// Represents any error returned by the SOAP service while
	/// performing an operation.
	/// </summary>
	public class ServiceException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the ServiceException class.
		/// </summary>
		public ServiceException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ServiceException class with the message.
		/// </summary>
		/// <param name="message">Description message of the error message.</param>
		public ServiceException(string message)
			: base(message)
		{
		}
	}
}
