using System;
using System.Runtime.CompilerServices;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.SELDATRA.Detection.Services;

namespace Lorsatro.SELDATRA
{
	/// <summary>
	///     Implements '<see cref="O:ISafeInvoker.SafeInvoke(Action)" />" and
	///     '<see cref="O:ISafeInvoker.SafeInvoke{T}(Func{T},T)" />' methods.
	/// </summary>
	public abstract class EngineBase
		: ISafeInvoker
	{
		#region Constructors and Destructors

		/// <summary>
		///     Initializes a new instance of the <see cref="EngineBase" /> class.
		/// </summary>
		/// <param name="context">The execution context.</param>
		protected EngineBase(ExecContext context)
		{
			// Registers this engine with the context, so the context must be non-null here.
			_context = context;
			_errorManager = new ErrorManager();
			_context.SetEngine(this);
		}

		#endregion

		#region Constants and Fields

		/// <summary>
		///     Execution context.
		/// </summary>
		private readonly ExecContext _context;

		/// <summary>
		///     Error manager.
		/// </summary>
		private readonly ErrorManager _errorManager;

		#endregion

		#region Public Properties

		/// <summary>
		///     Gets the execution context.
		/// </summary>
		protected ExecContext Context
		{
			get { return _context; }
		}

		/// <summary>
		///     Gets the error manager.
		/// </summary>
		// ReSharper disable once MemberCanBeProtected.Global
		// ReSharper disable once MemberCanBeInternal
		internal ErrorManager ErrorManager
		{
			get { return _errorManager; }
		}

		#endregion

		#region ISafeInvoker Members

		/// <summary>
		///     Safes the invoke.
		/// </summary>
		/// <param name="process">The process.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SafeInvoke(Action process)
		{
			try
			{
				// Errors are cleared on every call, so ErrorManager holds only the outcome of the
				// latest invocation.
				ErrorManager.Reset();
				// A failed precheck is reported through ErrorManager and process is never run.
				var check = CheckBeforeInvoke();
				if (!check.Successful)
				{
					ErrorManager.Notify(check.ErrorCode, check.ErrorMsg);
					return;
				}
				process();
			}
			catch (Exception e)
			{
				// Exceptions never leave this method; they are logged and recorded in
				// ErrorManager.
				Log.Default.Error(e.ToString());
				ErrorManager.Notify(e);
			}
		}

		/// <summary>
		///     Safes the invoke.
		/// </summary>
		/// <typeparam name="T">Type of the result</typeparam>
		/// <param name="process">The process.</param>
		/// <param name="valueIfError">The alternate value if error occurs.</param>
		/// <returns>The result of the process or the <see cref="valueIfError" />.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public T SafeInvoke<T>(Func<T> process, T valueIfError)
		{
			try
			{
				ErrorManager.Reset();
				var check = CheckBeforeInvoke();
				if (!check.Successful)
				{
					ErrorManager.Notify(check.ErrorCode, check.ErrorMsg);
					// valueIfError is returned both when the precheck fails and when process
					// throws.
					return valueIfError;
				}
				return process();
			}
			catch (Exception e)
			{
				Log.Default.Error(e.ToString());
				ErrorManager.Notify(e);
				return valueIfError;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		///     Checks before invoke safe wrapper actions.
		/// </summary>
		/// <returns>A <see cref="CheckResult" /> with contains <see ref="CheckResult.Successful" /> property.</returns>
		protected virtual CheckResult CheckBeforeInvoke()
		{
			// The default lets every call through; derived engines override it to block
			// invocation.
			return CheckResult.Success();
		}
		#endregion
	}
}
