/*
 * Wraps a call's outcome as an ExecResult status plus a message, both fixed at construction. It is
 * exposed to COM without a class interface, so clients reach it only through ITaskResult.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API
{
	/// <summary>
	///     Default implused for remote method call.
	/// </summary>
	[Guid("ab47f3df-ef1c-48ab-b839-f477a6f25efd")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class TaskResult
		: ITaskResult
	{
		public TaskResult(ExecResult result, string msg)
		{
			Result = result;
			Message = msg;
		}

		public string Message { get; private set; }

		public ExecResult Result { get; private set; }

		/// <summary>
		/// Each factory fixes the status, so callers supply only the message text.
		/// </summary>
		public static TaskResult Cancelled(string msg)
		{
			return new TaskResult(ExecResult.Cancelled, msg);
		}

		public static TaskResult Completed(string msg)
		{
			return new TaskResult(ExecResult.Completed, msg);
		}

		public static TaskResult Failed(string msg)
		{
			return new TaskResult(ExecResult.Failed, msg);
		}
	}
}
