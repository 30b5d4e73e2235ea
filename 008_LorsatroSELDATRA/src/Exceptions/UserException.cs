namespace Lorsatro.SELDATRA.Exceptions
{
    using System;
    
	/// <summary>
	/// Class regrouping all functionnal exception raised by the application
    /// Type specific exception should derive from it.
	/// </summary>
	public class ServiceException : Exception
	{
        public ServiceException() { }
        public ServiceException(string message) : base(message) { }
	}
	
	/// <summary>
	/// UserException has only a message constructor, so a message is always required.
	/// </summary>
	public class UserException : Exception 
	{
		public UserException(string message) : base(message) { }
	}

    /// <summary>
    /// Separate type lets callers catch an expired session apart from other failures.
    /// </summary>
    public class SessionTimeOutException : Exception
    {
        public SessionTimeOutException() { }
        public SessionTimeOutException(string message) : base(message) { }
    }
}
