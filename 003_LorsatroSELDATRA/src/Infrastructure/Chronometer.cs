/*
 * Times and logs the run of a wrapped delegate under the name of the method that called
 * WatchMethod. EnterMethod logs, indents the log and pushes a timestamped record on a per-thread
 * stack. ExitMethod runs from finally even when the delegate throws. It pops that record, restores
 * the indentation and logs the elapsed milliseconds, so nested calls unwind last in, first out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Lorsatro.SELDATRA.Infrastructure
{
    internal static class Chronometer
    {
        private class CallInfo
        {
            public readonly string CallerName;
            public readonly DateTime StartedOn;

            public CallInfo(string callerName)
            {
                StartedOn = DateTime.Now;
                CallerName = callerName;
            }
        }

        /// <summary>
        /// ThreadStatic gives each thread its own stack. A field initializer would run on only one
        /// thread, so Calls creates the stack lazily.
        /// </summary>
        [ThreadStatic]
        private static Stack<CallInfo> _calls;

        private static Stack<CallInfo> Calls
        {
            get { return _calls ?? (_calls = new Stack<CallInfo>()); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WatchMethod(Action action)
        {
            try
            {
                EnterMethod();
                action();
            }
            finally
            {
                ExitMethod();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T WatchMethod<T>(Func<T> func)
        {
            try
            {
                EnterMethod();
                return func();
            }
            finally
            {
                ExitMethod();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EnterMethod()
        {
            // Frame 0 is EnterMethod, frame 1 is WatchMethod and frame 2 is its caller. NoInlining
            // on these methods keeps that depth fixed.
            var method = new StackFrame(2).GetMethod();
            var classDeclaration = method.DeclaringType != null ? method.DeclaringType.Name : "<none>";
            var callerName = string.Format("{0}.{1}", classDeclaration, method.Name);

            Log.Default.Debug("Enter [{0}]", callerName);
            Log.IncreaseShift();
            Calls.Push(new CallInfo(callerName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ExitMethod()
        {
            if (Calls.Count == 0)
                return;
            var info = Calls.Pop();
            var duration = DateTime.Now - info.StartedOn;
            Log.DecreaseShift();
            Log.Default.Debug("Exit [{0}] (exec time = {1} ms)", info.CallerName, duration.TotalMilliseconds);
        }

    }
}
