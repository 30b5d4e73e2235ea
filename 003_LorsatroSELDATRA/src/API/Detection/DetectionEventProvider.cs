/*
 * Publishes detection events to COM clients through the IDetectionEvents2 source interface, and
 * turns user requests into those events or into local actions. Events with ref parameters
 * (AccountDataRequired, UserValidationRequired) are called synchronously on the caller's thread,
 * so values the handlers write come back to the caller. The argument-less events go through
 * AsyncRaiseSimpleEvent, which starts each subscriber on its own and returns without waiting. Each
 * path logs a raised line, a published line when a subscriber exists, and afterwards a processed
 * or failed line.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.SELDATRA.UI;
using Lorsatro.Logging;
using Log = Lorsatro.SELDATRA.Infrastructure.Log;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Provides DetectionEngine events to consumer application
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDetectionEvents2))]
    [Guid("2fc05b1b-d0df-4fec-9cd7-10a89127fa72")]
    public class DetectionEventProvider : IDetectionEventProvider
    {
        /// <summary>
        /// Supplies the DetectionEngine the tester is built on; Enforce.NotNull in the constructor
        /// rejects a null context up front rather than at the first read of Test.
        /// </summary>
        private readonly ExecContext _context;
        private DetectionEventsTester _tester;

        public DetectionEventProvider(ExecContext context)
        {
            _context = Enforce.NotNull(context);
        }

        #region IDetectionEventProvider Members

        public IDetectionEventsTester Test
        {
            // Built on the first read and reused afterwards, so every later read returns the same
            // tester, bound to this provider and the context's engine.
            get { return _tester ?? (_tester = new DetectionEventsTester(this, _context.DetectionEngine)); }
        }

        #endregion

        #region Internal event descriptors

        /// <summary>
        /// Calls the subscribers synchronously so that a handler can replace accountKey and fill
        /// accountData before the caller continues; with no subscriber the key is left as passed in
        /// and only the raised line is logged.
        /// </summary>
        internal void OnAccountDataRequired(AccountType accountType, ref string accountKey, IAccountData accountData)
        {
            Log.Default.Debug("Event raised: AccountDataRequired");

            if (AccountDataRequired != null)
            {
                Log.Default.Debug("Event published: AccountDataRequired");

                AccountDataRequired(accountType, ref accountKey, accountData);

                // Logged after the handlers ran, so the key shown is any value they assigned.
                Log.Default.Debug(
                    "Event processed: AccountDataRequired (key={0}, {1})",
                    accountKey,
                    accountData
                );
            }
        }

        internal void OnAccountStateChanged()
        {
            Log.Default.Debug("Event raised: AccountStateChanged");

            if (AccountStateChanged != null)
            {
                AsyncRaiseSimpleEvent(AccountStateChanged, "AccountStateChanged");
            }
        }

        /// <summary>
        /// Synchronous for the same reason as OnAccountDataRequired: handlers answer through the
        /// ref password and isValidated, which stay as passed in when nobody subscribes.
        /// </summary>
        internal void OnUserValidationRequired(ref string password, ref bool isValidated)
        {
            Log.Default.Debug("Event raised: UserValidationRequired");

            if (UserValidationRequired != null)
            {
                Log.Default.Debug("Event published: UserValidationRequired");

                UserValidationRequired(ref password, ref isValidated);

                // Records only whether a password came back, not its text.
                Log.Default.Debug(
                    "Event processed: UserValidationRequired (validated = {0}, password provided = {1})",
                    isValidated,
                    !String.IsNullOrEmpty(password)
                );
            }
        }

        internal void OnEngineReady()
        {
            Log.Default.Debug("Event raised: EngineReady");

            if (EngineReady != null)
            {
                AsyncRaiseSimpleEvent(EngineReady, "EngineReady");
            }
        }

        internal void OnUserRequestDealsWithAvailableDIE()
        {
            Log.Default.Debug("Event raised: UserRequestDealsWithAvailableDIE");

            if (UserRequestDealsWithAvailableDIE != null)
            {
                AsyncRaiseSimpleEvent(UserRequestDealsWithAvailableDIE, "UserRequestDealsWithAvailableDIE");
            }
        }

        internal void OnUserRequestNewDeals()
        {
            Log.Default.Debug("Event raised: UserRequestNewDeals");

            if (UserRequestNewDeals != null)
            {
                AsyncRaiseSimpleEvent(UserRequestNewDeals, "UserRequestNewDeals");
            }
        }

        internal void OnUserRequestSelectedDeals()
        {
            Log.Default.Debug("Event raised: UserRequestSelectedDeals");

            if (UserRequestSelectedDeals != null)
            {
                Log.Default.Debug("Event published: UserRequestSelectedDeals");

                AsyncRaiseSimpleEvent(UserRequestSelectedDeals, "UserRequestSelectedDeals");
            }
        }

        internal void OnUserRequestUpdatedDeals()
        {
            Log.Default.Debug("Event raised: UserRequestUpdatedDeals");

            if (UserRequestUpdatedDeals != null)
            {
                Log.Default.Debug("Event published: UserRequestUpdatedDeals");

                AsyncRaiseSimpleEvent(UserRequestUpdatedDeals, "UserRequestUpdatedDeals");
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Maps a user request type to its event or action; a type not listed here matches no case
        /// and does nothing.
        /// </summary>
        internal void ProcessUserRequest(UserRequest request)
        {
            switch (request.Type)
            {
                case UserRequestType.ListNewDeals:
                    OnUserRequestNewDeals();
                    break;

                case UserRequestType.ListUpdatedDeals:
                    OnUserRequestUpdatedDeals();
                    break;

                case UserRequestType.ListDealsWithAvailableDIE:
                    OnUserRequestDealsWithAvailableDIE();
                    break;

                case UserRequestType.ZalvatroMessage:
                    // Data is cast with as, so a non-string payload becomes null, and
                    // NavigateToUrl returns without opening anything.
                    Utilities.NavigateToUrl(request.Data as string);
                    break;

                case UserRequestType.ActivateTrialAccount:
                    ActivateTrialAccount();
                    break;
            }
        }

        /// <summary>
        /// Resolves the view through the static Resolver, so Resolver.Initialize must have run
        /// before a trial activation request arrives.
        /// </summary>
        private static void ActivateTrialAccount()
        {
            var view = Resolver.Resolve<IConfirmTrialAccountActivationView>();
            view.Display();
        }
        #endregion

        #region public events

        /// <summary>
        /// Fields behind the COM source events; a null field means no subscriber, and the matching
        /// On method then skips publishing.
        /// </summary>
        public event AccountDataRequiredEventHandler AccountDataRequired;

        public event SimpleEventHandler AccountStateChanged;

        public event SimpleEventHandler EngineReady;

        public event SimpleEventHandler UserRequestDealsWithAvailableDIE;

        public event SimpleEventHandler UserRequestNewDeals;

        public event SimpleEventHandler UserRequestSelectedDeals;

        public event SimpleEventHandler UserRequestUpdatedDeals;

        public event UserValidationRequiredEventHandler UserValidationRequired;

        #endregion

        #region Private

        /// <summary>
        /// Carries one delegate and its event name into SimpleEventCallback, which is static and
        /// can reach them only through IAsyncResult.AsyncState.
        /// </summary>
        private class SimpleEventState
        {
            public SimpleEventHandler Delegate { get; set; }
            public string EventName { get; set; }
        }

        /// <summary>
        /// Splits the multicast handler into its invocation list and starts each entry with
        /// BeginInvoke, so a slow or failing subscriber neither blocks the caller nor stops the
        /// others; three subscribers give three separate asynchronous calls and three callbacks.
        /// </summary>
        private static void AsyncRaiseSimpleEvent(SimpleEventHandler handler, string eventName)
        {
            Log.Default.Debug("Event published: {0}", eventName);

            foreach (SimpleEventHandler single in handler.GetInvocationList())
            {
                var state = new SimpleEventState
                {
                    Delegate = single,
                    EventName = eventName
                };

                single.BeginInvoke(SimpleEventCallback, state);
            }
        }

        /// <summary>
        /// Runs once per started subscriber when it finishes; EndInvoke rethrows any exception the
        /// handler threw, which is logged as a failure and ends the callback without the processed
        /// line.
        /// </summary>
        private static void SimpleEventCallback(IAsyncResult ar)
        {
            var state = (SimpleEventState)ar.AsyncState;
            try
            {
                state.Delegate.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                Log.Default.Debug("Event handler failed: {0} ({1})", state.EventName, ex);
                return;
            }

            Log.Default.Debug("Event processed: {0}", state.EventName);
        }

        #endregion
    }
}
