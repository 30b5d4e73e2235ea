/*
 * Builds the DetectionEngine COM object and tracks when it is ready. The constructor only loads
 * configuration and installs a placeholder account. InitAccount later builds the real account on a
 * timer thread. Until InitIsComplete sets both the flag and the wait handle, CheckBeforeInvoke
 * blocks callers for up to five seconds. Account state changes raised in that window are
 * remembered in a pending flag and replayed after the engine-ready event.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using Lorsatro.SELDATRA;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.API.Detection.UI;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.SELDATRA.Internal;
using Lorsatro.SELDATRA.Detection.Services;
using Lorsatro.SELDATRA.Detection.UI;
using Lorsatro.SELDATRA.Detection.Configuration;
using System.Timers;
using Lorsatro.SELDATRA.Detection.Domain;
using System.Linq.Expressions;
using Lorsatro.Toolkit.Core;
using Lorsatro.Logging;
using Timer = System.Timers.Timer;

namespace Lorsatro.SELDATRA.Detection
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
    [Guid("8c0c9888-6dc9-419f-915c-cfd7a5d6030e")]
	public partial class DetectionEngine : EngineBase, IDetectionEngine, IInternalDetectionEngine, ISafeInvoker
	{
		#region Private fields

		/// <summary>
		/// Longest time one CheckBeforeInvoke call blocks. After a timeout _initCompleted stays
		/// false, so the next call waits again.
		/// </summary>
		private const int InitCompleteWaitDelayMs = 5000;
		private static readonly object LockObject = new object();

		private Account _account;
		private IDetectionAlerts _alerts;
		private DetectionConfig _config;
		private IDealService _dealService;
		private DetectionEventProvider _eventProvider;
		private bool _initCompleted = false;
		/// <summary>
		/// Set once by InitIsComplete and never reset, so later waits return at once.
		/// _initCompleted mirrors it so callers can skip the wait entirely.
		/// </summary>
		private readonly ManualResetEvent _initCompletedEvent = new ManualResetEvent(initialState: false);
		private INotificationService _notificationService;
		/// <summary>
		/// Records that the account raised a state change before initialization finished, so
		/// InitIsComplete can raise it afterwards. Several early changes collapse into a single
		/// event.
		/// </summary>
		private bool _pendingAccountStateChanged = false;
		private DetectionUI _ui;
		private Account _unitializedAccount;
		private IZalvatroWebSite _webSite;
		private ServiceWrapper _wrapper;

		#endregion
		#region Constructors & destructors

		public DetectionEngine(ExecContext context) 
			: base(context)
		{
			Log.Default.Debug("Initializing new instance of [DetectionEngine] ...");
			try
			{
				InitEngine();
			}
			catch (Exception e)
			{
				Log.Default.Error(e.ToString());
				ErrorManager.Notify(e);
			}

			Log.Default.Debug("New instance of [DetectionEngine] initialized");
		}

		#endregion
		#region Private properties

		/// <summary>
		/// Created on first read under the static LockObject, so concurrent first reads share one
		/// ServiceWrapper. Because the lock is static, every engine instance serializes on it here.
		/// </summary>
		internal ServiceWrapper Wrapper
		{
			get
			{
				lock(LockObject)
				{
					if (_wrapper == null)
					{
						_wrapper = new ServiceWrapper(Context);
					}
				}
				return _wrapper;
			}
		}

		#endregion
		#region Protected methods

		/// <summary>
		/// NoInlining keeps this method as its own stack frame, so StackFrame(3) counts three
		/// frames up from here to find the type name logged as the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override CheckResult CheckBeforeInvoke()
		{
			if (!_initCompleted)
			{
				try
				{
					StackFrame frame = new StackFrame(3);
					MethodBase method = frame.GetMethod();
					string caller = method.DeclaringType != null ? method.DeclaringType.Name : "<none>";
					Log.Default.Debug("[{0}]: wait up to {1}ms until Detection module is initialized ...", caller, InitCompleteWaitDelayMs);
					// WaitOne returns false on timeout, which leaves _initCompleted false and
					// makes this call report EngineNotReady.
					_initCompleted = _initCompletedEvent.WaitOne(TimeSpan.FromMilliseconds(InitCompleteWaitDelayMs), false);
				}
				catch (Exception ex)
				{
					Log.Default.Error(ex);
				}
			}
			return _initCompleted ? CheckResult.Success() : CheckResult.Failure(ErrorCodes.EngineNotReady, "Detection engine not ready");
		}

		#endregion
		#region Private methods

		// Temporary workaround for waiting until account have been successfully initialized :'(
		private void DelayAction(Action action, Action callback, int milliseconds)
		{
			// AutoReset is false, so the timer fires once and is closed inside its own handler. If
			// action throws, the exception is logged and the callback and Close still run.
			Timer delay = new Timer(milliseconds) { AutoReset = false };
			delay.Elapsed += (sender, args) =>
			{
				try
				{
					action();
				}
				catch (Exception e)
				{
					Log.Default.Error(e.ToString());
					ErrorManager.Notify(e);
				}
				if (callback != null)
				{
					callback();
				}
				((Timer)sender).Close();
			};
			delay.Start();
		}

		private void BeginInitAccount()
		{
			// Do not fully initialize the account now, to avoid deadlock.
			Log.Default.Debug("Starting to initialize account ...");
			// The real account replaces the placeholder before RestoreState runs. The handler is
			// attached first so that state changes raised while restoring reach
			// OnAccountStateChanged.
			_account = new Account(this);
			_account.AccountStateChanged += OnAccountStateChanged;
			_account.RestoreState();
		}

		private void EndInitAccount()
		{
			Log.Default.Debug("Account initialization has completed (Status={0}, Type={1})",
				Enum.GetName(typeof(AccountStatus), _account.Status),
				Enum.GetName(typeof(AccountType), _account.Type));
			InitIsComplete();
		}

		private void InitEngine()
		{
			_config = new DetectionConfig(Context);
			_config.UserConfig.Saved += (sender, args) => RefreshAlerts?.Invoke(this, EventArgs.Empty);
			// Until InitAccount runs, _account points at this placeholder. The Account property
			// also passes it as its second SafeInvoke argument.
			_unitializedAccount = Services.Account.CreateUnitializedAccount(this);
			_account = _unitializedAccount;
		}

		private void InitIsComplete()
		{
			_initCompletedEvent.Set();
			_initCompleted = true;
			Events.OnEngineReady();
			// The deferred account change is raised only after OnEngineReady, so listeners see the
			// engine as ready before they get the account event.
			if (_pendingAccountStateChanged)
			{
				_pendingAccountStateChanged = false;
				Events.OnAccountStateChanged();
			}
		}

		private void OnAccountStateChanged()
		{
			if (_initCompleted)
			{
				Events.OnAccountStateChanged();
			}
			else
			{
				_pendingAccountStateChanged = true;
			}
		}

		#endregion
	}
}
