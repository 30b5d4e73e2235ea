/*
 * Schedules each event of the detection provider to be raised on a thread-pool thread after a
 * delay the caller chooses, so a COM client can exercise its handlers without the engine producing
 * the event. Every Raise method hands a delegate to Later and returns at once. The event therefore
 * reaches the handlers on a different thread from the caller.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Lets a COM caller test its event handlers: each call raises the event of the provider after
    /// the given delay (milliseconds), on a pool thread.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class DetectionEventsTester : IDetectionEventsTester
    {
        private readonly DetectionEventProvider _provider;
        private readonly IDetectionEngine _engine;

        internal DetectionEventsTester(DetectionEventProvider provider, IDetectionEngine engine)
        {
            _provider = provider;
            _engine = engine;
        }

        public void RaiseEngineReady(int delay)
        {
            Later(delay, _provider.OnEngineReady);
        }

        public void RaiseAccountDataRequired(AccountType accountType, int delay)
        {
            Later(delay, delegate
            {
                // AccountDataRequired passes the key by reference. An empty key is sent, and
                // whatever a handler writes back into it is dropped, as is the blank AccountData.
                string accountKey = string.Empty;
                _provider.OnAccountDataRequired(accountType, ref accountKey, new AccountData());
            });
        }

        public void RaiseAccountStateChanged(int delay)
        {
            Later(delay, _provider.OnAccountStateChanged);
        }

        public void RaiseUserRequestNewDeals(int delay)
        {
            Later(delay, _provider.OnUserRequestNewDeals);
        }

        public void RaiseUserRequestSelectedDeals(int delay)
        {
            Later(delay, _provider.OnUserRequestSelectedDeals);
        }

        public void RaiseUserRequestUpdatedDeals(int delay)
        {
            Later(delay, _provider.OnUserRequestUpdatedDeals);
        }

        public void RaiseUserRequestDealsWithAvailableDIE(int delay)
        {
            Later(delay, _provider.OnUserRequestDealsWithAvailableDIE);
        }

        private static void Later(int delay, Action raise)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                // A negative delay is clamped to zero because Thread.Sleep rejects negative values
                // other than Infinite. For example, a delay of -5 raises the event at once.
                Thread.Sleep(Math.Max(0, delay));
                raise();
            });
        }
    }
}
