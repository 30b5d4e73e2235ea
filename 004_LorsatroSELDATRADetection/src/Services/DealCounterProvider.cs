/*
 * Caches the engine's deal counters for 100 ms, so repeated reads within that window share one
 * engine call; Reset forces the next read to query the engine again.
 */
namespace Lorsatro.SELDATRA.Detection.Services
{
    using System;
    using API.Detection;

    internal class DealCounterProvider
    {
        private const int CacheDuration = 100; // Durée du cache en ms

        private readonly ExecContext _context;
        private IDealCounters _lastCounters;
        private DateTime _lastCall = DateTime.MinValue;
        
        // Optimisation: Utilisation d'un cache car l'interrogation
        // des compteurs est faite à plusieurs endroits ...

        public DealCounterProvider(ExecContext context)
        {
            _context = context;
        }

        public IDealCounters GetCounters()
        {
            if (IsCacheExpired())
            {
                _lastCounters = _context.InternalDetectionEngine.GetDealCounters();
                _lastCall = DateTime.Now;
            }

            return _lastCounters;
        }

        public void Reset()
        {
            _lastCounters = null;
            _lastCall = DateTime.MinValue;
        }

        private bool IsCacheExpired()
        {
            // With a fetch at time 0, a call at 80 ms returns the cached object and a call at 150
            // ms queries the engine. A null result from the engine keeps the cache expired, so the
            // next read queries again.
            return _lastCounters == null ||
                   (DateTime.Now.Subtract(_lastCall).TotalMilliseconds > CacheDuration);
        }
    }
}
