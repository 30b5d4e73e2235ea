using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Lorsatro.SELDATRA.Alert.Api;
using Lorsatro.SELDATRA.Alert.Api.Detection.Services.Args;
using Lorsatro.SELDATRA.API.Detection;
using Xunit;

namespace Tests.Detection
{
    /// <summary>
    /// The alert polling: the alerts the engine returns poll the engine on their timer and raise the new-deal
    /// count for the tray program (OnDirectNewDeal); saved settings make the tray program refresh.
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
                // One poll: under Mono, two polls' update checks at once can hang the HTTP client, and the run's end with it.
                PollingTimer(alerts).AutoReset = false;
                try
                {
                    Assert.True(raised.Wait(TimeSpan.FromSeconds(30)), "no alert");
                }
                finally
                {
                    StopPolling(alerts);
                }
            }

            Assert.Equal(1, result.Count);
            Assert.Equal("http://btp.zalvatro.com/", result.Url);
        }

        /// <summary>The polling has no stop of its own: end it so that it leaves the next tests alone.</summary>
        private static void StopPolling(DetectionAlerts alerts)
        {
            PollingTimer(alerts).Stop();
        }

        private static System.Timers.Timer PollingTimer(DetectionAlerts alerts)
        {
            object alertEngine = typeof(DetectionAlerts).GetField("_alertEngine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(alerts);
            return (System.Timers.Timer)alertEngine.GetType().GetField("_timer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(alertEngine);
        }

        /// <summary>
        /// Shown as pop-ups, as a COM caller asks, the new-deal count that a poll reports on its timer's
        /// thread is a widget that the alerts' message loop runs.
        /// </summary>
        [Fact]
        public void DisplayedAlerts_ShowAWidgetThatAnswers()
        {
            OfflineService.Install();
            IDetectionEngine engine = OfflineService.Start();
            var alerts = (DetectionAlerts)engine.Alerts;
            var before = Application.OpenForms.Cast<Form>().ToList();
            Form widget = null;
            alerts.DisplayAlerts = true;
            alerts.Configure(TimeSpan.FromDays(1));
            StopPolling(alerts);
            var poll = new ResultEventArgs(engine.SearchNewDeals(), Lorsatro.SELDATRA.Alert.Detection.Services.AlertType.NewDeals);
            MethodInfo completed = typeof(DetectionAlerts).GetMethod("_alertEngine_Completed", BindingFlags.NonPublic | BindingFlags.Instance);
            ThreadPool.QueueUserWorkItem(state => completed.Invoke(alerts, new object[] { null, poll }));
            for (int i = 0; i < 300 && widget == null; i++)
            {
                Thread.Sleep(100);
                widget = Application.OpenForms.Cast<Form>().Except(before).FirstOrDefault(f => f.Name == "frmWidget");
            }

            Assert.NotNull(widget);
            Assert.True(widget.BeginInvoke((Action)widget.Close).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(10)), "the widget does not answer");
        }

        [Fact]
        public void DailyFrequency_IsReadBackAsDaily()
        {
            OfflineService.Install();
            IDetectionEngine engine = OfflineService.Start();

            engine.UserSettings.AlertFrequency = AlertFrequency.Min1440;

            Assert.Equal(AlertFrequency.Min1440, engine.UserSettings.AlertFrequency);
        }

        [Fact]
        public void SavingTheUserSettings_RefreshesTheAlerts()
        {
            OfflineService.Install();
            var engine = (Lorsatro.SELDATRA.Detection.DetectionEngine)OfflineService.Start();
            bool refreshed = false;
            engine.RefreshAlerts += (sender, e) => refreshed = true;

            engine.UserSettings.DisplayAlerts = true;
            engine.UserSettings.Save();

            Assert.True(refreshed);
        }
    }
}
