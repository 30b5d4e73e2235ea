/*
 * Polls the detection engine on a timer and reports each finding through the Completed event. On
 * every tick it asks in turn for new deals, updated deals and Zalvatro messages, raising Completed
 * once for each non-null answer. It then checks the updater and raises UpdateAvailable only when
 * the check reports no error and finds an update. Any exception ends the tick and is raised as an
 * Error result instead.
 */
using Lorsatro.SELDATRA.Alert.Api.Detection.Services.Args;
using Lorsatro.SELDATRA.Alert.Detection.Services;
using Lorsatro.SELDATRA.API.Detection;
using AlertType = Lorsatro.SELDATRA.Alert.Detection.Services.AlertType;
using ServiceWrapper = Lorsatro.SELDATRA.API.Detection.IDetectionEngine;
using Lorsatro.SELDATRA.Updater;
using System;
using System.Runtime.InteropServices;
using System.Timers;

namespace Lorsatro.SELDATRA.Alert.Api.Detection.Services
{
    [ComVisible(true)]
    [Guid("638184d7-f89d-443e-b766-39efa25cb4df"),
        ClassInterface(ClassInterfaceType.None)]
    public class AlertEngine
    {
        private readonly Timer _timer;
        private readonly ServiceWrapper _wrapper;

        public AlertEngine(TimeSpan frequency, ServiceWrapper wrapper)
        {
            _wrapper = wrapper;
            // System.Timers.Timer repeats by default and raises Elapsed on a thread-pool thread,
            // so subscribers are called off the UI thread; the interval must be positive.
            _timer = new Timer(frequency.TotalMilliseconds);
            _timer.Elapsed += EngineCallBack;
            _timer.Start();
        }

        public delegate void ResultHandler(object sender,
            ResultEventArgs rea);

        public event ResultHandler Completed;

        /// <summary>
        /// The steps run in order, so a failure in an earlier query skips the later ones until the
        /// next tick.
        /// </summary>
        private void EngineCallBack(object sender, ElapsedEventArgs e)
        {
            try
            {
                ISearchResult newDeals = _wrapper.SearchNewDeals();
                if (newDeals != null)
                {
                    Completed(this, new ResultEventArgs(newDeals, AlertType.NewDeals));
                }
                ISearchResult updateDeals = _wrapper.SearchUpdatedDeals();
                if (updateDeals != null)
                {
                    Completed(this, new ResultEventArgs(updateDeals, AlertType.UpdatedDeals));
                }
                IZalvatroMessageCollection zalvatroMessages = _wrapper.ListZalvatroMessages();
                if (zalvatroMessages != null)
                {
                    Completed(this,
                        new ResultEventArgs(zalvatroMessages, AlertType.ZalvatroMessage));
                }
                var updater = new ZalvatroUpdater();
                bool ret = updater.IsUpdateAvailable();
                // A non-empty LastErrorMessage makes this tick ignore the update result without
                // raising an error.
                if (String.IsNullOrEmpty(updater.LastErrorMessage))
                {
                    if (ret)
                    {
                        Completed(this, new ResultEventArgs(ret, AlertType.UpdateAvailable));
                    }
                }
            }
            catch (Exception exception)
            {
                Completed(this, new ResultEventArgs(exception, AlertType.Error));
            }
        }
    }
}
