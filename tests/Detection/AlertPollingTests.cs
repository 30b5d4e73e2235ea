using System;
using System.Reflection;
using System.Threading;
using System.Timers;
using Lorsatro.SELDATRA.Alert.Api;
using Lorsatro.SELDATRA.Alert.Api.Detection.Services.Args;
using Lorsatro.SELDATRA.API.Detection;
using Xunit;

namespace Tests.Detection
{
    /// <summary>
    /// J14: the alerts the engine returns poll the engine on their timer and raise the new-deal
    /// count for the tray program (OnDirectNewDeal).
    /// </summary>
    public class AlertPollingTests
    {
        [Fact]
        public void Alerts_OnTheirTimer_RaiseTheNewDealCount()
        {
            OfflineService.Install();
            IDetectionEngine engine = OfflineService.Start();
            var alerts = (DetectionAlerts)engine.Alerts;
            ISearchResult result = null;
            using (var raised = new ManualResetEventSlim())
            {
                alerts.OnDirectNewDeal += (sender, e) => { result = (ISearchResult)((ResultEventArgs)e).Result; raised.Set(); };
                alerts.Configure(TimeSpan.FromSeconds(1));
                try
                {
                    Assert.True(raised.Wait(TimeSpan.FromSeconds(30)), "no alert");
                }
                finally
                {
                    // The polling has no stop of its own: end it so that it leaves the next tests alone.
                    object alertEngine = typeof(DetectionAlerts).GetField("_alertEngine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(alerts);
                    ((System.Timers.Timer)alertEngine.GetType().GetField("_timer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(alertEngine)).Stop();
                }
            }

            Assert.Equal(2, result.Count);
            Assert.Equal("http://btp.zalvatro.com/", result.Url);
        }
    }
}
