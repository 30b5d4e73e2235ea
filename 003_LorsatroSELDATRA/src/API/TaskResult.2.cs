/*
 * Outcome of a task, pairing an ExecResult with a message. Each of the three static factories
 * fixes the result, so TaskResult.Failed("x") builds the same object as new
 * TaskResult(ExecResult.Failed, "x").
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ClassInterface(ClassInterfaceType.None)]
    internal class TaskResult : ITaskResult
    {
        public TaskResult(ExecResult result, String msg)
        {
            Result = result;
            Message = msg;
        }

        public static TaskResult Failed(String msg)
        {
            return new TaskResult(ExecResult.Failed, msg);
        }

        public static TaskResult Cancelled(String msg)
        {
            return new TaskResult(ExecResult.Cancelled, msg);
        }

        public static TaskResult Completed(String msg)
        {
            return new TaskResult(ExecResult.Completed, msg);
        }

        /// <summary>
        /// Setters are private and only the constructor writes them, so a result does not change
        /// after creation.
        /// </summary>
        public ExecResult Result { get; private set; }
        public String Message { get; private set; }
    }
}
