/*
 * Runs an account activation in the background with two threads that share one
 * AccountActivationContext. The process thread calls the service, stores its result and then sets
 * the context's ManualResetEvent. The callback thread waits on that event and then passes the
 * result to the caller's delegate. Each thread clears its own field when it finishes. While the
 * callback thread exists, a new activation request is ignored. WaitForCompletion lets a caller
 * block, within limits, until the work is done.
 */
using System;
using System.Threading;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Detection.Domain;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.Logging;

namespace Lorsatro.SELDATRA.Detection.Services
{
    internal class AccountActivationProcess
    {
        /// <summary>
        /// In seconds. WaitForCompletion can wait up to 30 s for the process thread and then up to
        /// 30 s more for the callback thread, so at most about 60 s in total.
        /// </summary>
        private const double Timeout = 30.0;
        private readonly string _licenseKey;
        private readonly IServiceProxyV3 _service;
        private Thread _callbackThread;
        private Thread _processThread;

        public AccountActivationProcess(string licenseKey, IServiceProxyV3 service)
        {
            _licenseKey = licenseKey;
            _service = Enforce.NotNull(service);
        }

        public bool IsRunning
        {
            // Only the callback thread's field is checked, because it is the last of the two
            // threads to finish.
            get { return _callbackThread != null; }
        }

        public void ActivateStarterAccount(string accountKey, IAccountData accountData, AccountActivationDelegate callback)
        {
            // A second call made while an activation is running returns silently: no callback is
            // invoked for it, and its arguments are dropped.
            if (IsRunning) return;
            var context = new AccountActivationContext(accountKey, accountData, new ManualResetEvent(false), callback);

            // The callback thread is started first. It blocks on the unsignalled event, so it
            // cannot read Result before the process thread sets it.
            _callbackThread = new Thread(InvokeCallback);
            _callbackThread.Start(context);

            _processThread = new Thread(InvokeActivateStarterAccount);
            _processThread.Start(context);
        }

        public void ActivateTrialAccount(string accountKey, IAccountData accountData, AccountActivationDelegate callback)
        {
            if (IsRunning) return;
            var context = new AccountActivationContext(accountKey, accountData, new ManualResetEvent(false), callback);

            _callbackThread = new Thread(InvokeCallback);
            _callbackThread.Start(context);

            _processThread = new Thread(InvokeActivateTrialAccount);
            _processThread.Start(context);
        }

        public void WaitForCompletion()
        {
            // _processThread is set to null by the process thread itself, so a finished activation
            // returns here at once.
            if (_processThread == null) return;

            // If the process thread finishes within 30 s, this returns without waiting for the
            // callback to run.
            if (!_processThread.Join(TimeSpan.FromSeconds(Timeout)))
            {
                Log.Default.Debug("Waiting for blocking thread to complete");

                if (_callbackThread.Join(TimeSpan.FromSeconds(Timeout)))
                {
                    Log.Default.Debug("Blocking thread has completed");
                    _callbackThread = null;
                }
                else
                {
                    // Raised only when the callback thread is still running 30 s after the process
                    // thread's join also timed out.
                    throw new ApplicationException("Timeout while waiting for blocking thread to complete");
                }
            }
        }

        private void InvokeActivateStarterAccount(object obj)
        {
            var args = (AccountActivationContext) obj;
            try
            {
                try
                {
                    args.Result = _service.ActivateStarterAccount(_licenseKey, args.AccountKey, args.AccountData);
                }
                catch (Exception exception)
                {
                    Log.Default.Error(exception);
                    // A service exception becomes AccountActivation.Uninitialized, so the callback
                    // still receives a value.
                    args.Result = AccountActivation.Uninitialized;
                }
            }
            finally
            {
                _processThread = null;
                // Signalled in finally, so the callback thread is released even if the code above
                // throws.
                args.CompletionEvent.Set();
            }
        }

        private void InvokeActivateTrialAccount(object obj)
        {
            var args = (AccountActivationContext) obj;
            try
            {
                try
                {
                    args.Result = _service.ActivateTrialAccount(_licenseKey, args.AccountKey, args.AccountData);
                }
                catch (Exception exception)
                {
                    Log.Default.Error(exception);
                    args.Result = AccountActivation.Uninitialized;
                }
            }
            finally
            {
                _processThread = null;
                args.CompletionEvent.Set();
            }
        }

        private void InvokeCallback(object obj)
        {
            var args = (AccountActivationContext) obj;
            try
            {
                try
                {
                    args.CompletionEvent.WaitOne();
                    // The callback is skipped when no result was stored.
                    if (args.Result != null)
                    {
                        args.CompletionCallback(args.Result);
                    }
                }
                catch (Exception exception)
                {
                    // Exceptions from the wait or from the caller's callback are logged and
                    // swallowed, so they do not escape the thread.
                    Log.Default.Error(exception);
                }
            }
            finally
            {
                // Clearing this field makes IsRunning false and allows the next activation to
                // start.
                _callbackThread = null;
            }
        }

        #region Nested type: AccountActivationContext

        private class AccountActivationContext
        {
            public AccountActivationContext(string key, IAccountData accountData, EventWaitHandle completionEvent, AccountActivationDelegate completionCallback)
            {
                AccountKey = key;
                AccountData = accountData;
                CompletionEvent = completionEvent;
                CompletionCallback = completionCallback;
            }

            public IAccountData AccountData { get; private set; }

            public string AccountKey { get; private set; }

            public AccountActivationDelegate CompletionCallback { get; set; }

            public EventWaitHandle CompletionEvent { get; private set; }

            public AccountActivation Result { get; set; }
        }

        #endregion
    }
}
