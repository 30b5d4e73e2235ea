/*
 * Exposes alert polling to COM and .NET callers. Configure wires an AlertEngine and a pop-up
 * display to the same detection engine. It then starts a background STA thread that runs a
 * WinForms message loop, and waits until that thread has built the control used for marshalling.
 * When DisplayAlerts is true, each result is shown as a pop-up on that thread; otherwise it is
 * raised on the timer thread through both the COM-style events and the .NET EventHandler events.
 * DisplayAlerts is read for every result, so changing it affects the results that follow.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Lorsatro.SELDATRA.Alert.Api.Detection;
using Lorsatro.SELDATRA.Alert.Api.Detection.Services;
using Lorsatro.SELDATRA.Alert.Api.Detection.Services.Args;
using Lorsatro.SELDATRA.Alert.Detection.Services;
using Lorsatro.SELDATRA.Api;
using IDetectionEngine = Lorsatro.SELDATRA.API.Detection.IDetectionEngine;
using ISearchResult = Lorsatro.SELDATRA.API.Detection.ISearchResult;
using IZalvatroMessage = Lorsatro.SELDATRA.API.Detection.IZalvatroMessage;
using IZalvatroMessageCollection = Lorsatro.SELDATRA.API.Detection.IZalvatroMessageCollection;
using Application = System.Windows.Forms.Application;

namespace Lorsatro.SELDATRA.Alert.Api
{
    /// <summary>
    /// Outgoing COM event interface; ComSourceInterfaces on DetectionAlerts matches its methods by
    /// name to the class's events of the same names, so renaming either side breaks the link for
    /// COM sinks.
    /// </summary>
    [ComVisible(true),
        Guid("23a7d2c4-050f-4b90-80b0-f5dd7119ad0c"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDetectionEvents
    {
        [DispId(1)]
        void OnNewDeals(
            [MarshalAs(UnmanagedType.IDispatch)] IResultEventArgs rea);

        [DispId(2)]
        void OnUpdatedDeals(
            [MarshalAs(UnmanagedType.IDispatch)] IResultEventArgs rea);

        [DispId(3)]
        void OnDealsToLoad(
            [MarshalAs(UnmanagedType.IDispatch)] IResultEventArgs rea);

        [DispId(4)]
        void OnZalvatroMessages(
            [MarshalAs(UnmanagedType.IDispatch)] IResultEventArgs rea);

        [DispId(5)]
        void OnUpdateAvailable(
            [MarshalAs(UnmanagedType.IDispatch)] IResultEventArgs rea);

        [DispId(6)]
        void OnError(
            [MarshalAs(UnmanagedType.IDispatch)] IResultEventArgs rea);
    }

    /// <summary>
    /// The two Configure overloads share a name, so they need distinct DispIds: 128 for the
    /// TimeSpan form and 129 for minutes given as an integer.
    /// </summary>
    [ComVisible(true)]
    [Guid("7ba54285-a051-4acf-b748-61172525cdad")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDetectionAlerts
    {
        [DispId(InteropId.DISPID_PROPERTY)]
        bool DisplayAlerts { get; set; }

        [DispId(InteropId.DISPID_METHOD)]
        void Configure(TimeSpan alertFrequency);

        [DispId(InteropId.DISPID_METHOD + 1)]
        void Configure(int alertFrequency);
    }

    /// <summary>
    /// The ProgId lets late-bound clients create the class by name; with ClassInterfaceType.None,
    /// COM sees only the declared interfaces.
    /// </summary>
    [ComVisible(true)]
    [ProgId("SELDATRA.Alerts")]
    [Guid("755155dc-ab81-4dac-ad64-eaa36ee27501")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDetectionEvents))]
    public class DetectionAlerts : IDetectionAlerts, Lorsatro.SELDATRA.API.Detection.IDetectionAlerts
    {
        private readonly ExecContext _context;
        private DisplayApplicationContext _alertApp;
        private AlertEngine _alertEngine;
        /// <summary>
        /// Null until the UI thread creates it; while it is null, results are handled on the thread
        /// that raised them.
        /// </summary>
        private Control _uiControl;

        public DetectionAlerts(ExecContext context)
        {
            _context = context;
        }

        /// <summary>
        /// These delegates take only the arguments and back the COM events; the OnDirect events
        /// below also give .NET callers the sender.
        /// </summary>
        public event ResultHandler OnDealsToLoad;
        public event ResultHandler OnError;
        public event ResultHandler OnNewDeals;
        public event ResultHandler OnZalvatroMessages;
        public event ResultHandler OnUpdateAvailable;
        public event ResultHandler OnUpdatedDeals;

        public event EventHandler OnDirectDealsToLoad;
        public event EventHandler OnDirectError;
        public event EventHandler OnDirectNewDeal;
        public event EventHandler OnDirectZalvatroMessages;
        public event EventHandler OnDirectUpdateAvailable;
        public event EventHandler OnDirectUpdatedDeals;

        public bool DisplayAlerts { get; set; }

        public void Configure(TimeSpan alertFrequency)
        {
            IDetectionEngine engine = _context.DetectionEngine;
            _alertEngine = new AlertEngine(alertFrequency, engine);
            _alertEngine.Completed += _alertEngine_Completed;
            // The engine and the display both go through the detection engine.
            _alertApp = new DisplayApplicationContext(engine);

            // Configure blocks on this event so that _uiControl exists before it returns.
            var ready = new ManualResetEvent(false);
            var thread = new Thread(delegate()
            {
                // Created on this thread, so that BeginInvoke runs the pop-up calls here.
                _uiControl = new Control();
                _uiControl.CreateControl();
                // Signalled before Application.Run because Run blocks this thread for as long as
                // the message loop lasts.
                ready.Set();
                Application.Run(_alertApp);
            })
            {
                // Background, so the loop does not keep the process alive once the other threads
                // end.
                IsBackground = true
            };
            // WinForms controls and message loops need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            ready.Close();
        }

        public void Configure(int alertFrequency)
        {
            // The integer is a number of minutes: 5 becomes a five-minute TimeSpan, which gives a
            // 300000 ms timer interval.
            TimeSpan time = new TimeSpan(0, alertFrequency, 0);
            Configure(time);
        }

        /// <summary>
        /// Runs on the engine's timer thread, not the UI thread, so handlers run there too; pop-up
        /// calls are passed to the message-loop thread.
        /// </summary>
        private void _alertEngine_Completed(object sender, ResultEventArgs rea)
        {
            // When BeginInvoke re-enters on the UI thread, InvokeRequired is false, so the call
            // falls through to the switch; BeginInvoke does not wait, so the timer thread carries
            // on at once.
            if (DisplayAlerts && _uiControl != null && _uiControl.InvokeRequired)
            {
                _uiControl.BeginInvoke((MethodInvoker)delegate { _alertEngine_Completed(sender, rea); });
                return;
            }
            switch (rea.Type)
            {
                case AlertType.NewDeals:
                    if (!DisplayAlerts)
                    {
                        // The handler is copied to a local so a sink removed between the check and
                        // the call cannot cause a call on null.
                        var d = OnNewDeals;
                        if (d != null)
                            d(rea);
                        if (OnDirectNewDeal != null)
                            OnDirectNewDeal(this, rea);
                    }
                    else
                    {
                        // New deals show the shared count widget with isNew true; updated deals
                        // below pass false.
                        _alertApp.Forms.DisplayCountNewAlert(
                            ((ISearchResult) rea.Result).Count,
                            ((ISearchResult) rea.Result).Url, true);

                    };
                    break;

                case AlertType.UpdatedDeals:
                    if (!DisplayAlerts)
                    {
                        var d = OnUpdatedDeals;
                        if (d != null)
                            d(rea);
                        if (OnDirectUpdatedDeals != null)
                            OnDirectUpdatedDeals(this, rea);
                    }
                    else
                    {
                        _alertApp.Forms.DisplayCountNewAlert(
                            ((ISearchResult) rea.Result).Count, ((ISearchResult) rea.Result).Url, false);
                    };
                    break;

                case AlertType.DealsToLoad:
                    if (!DisplayAlerts)
                    {
                        var d = OnDealsToLoad;
                        if (d != null)
                            d(rea);
                        if (OnDirectDealsToLoad != null)
                            OnDirectDealsToLoad(this, rea);
                    }
                    else
                    {
                        // Deals to load reuse the same count widget as new deals, also flagged as
                        // new.
                        _alertApp.Forms.DisplayCountNewAlert(
                            ((ISearchResult) rea.Result).Count,
                            ((ISearchResult) rea.Result).Url, true);
                    };
                    break;

                case AlertType.ZalvatroMessage:
                    if (!DisplayAlerts)
                    {
                        var d = OnZalvatroMessages;
                        if (d != null)
                            d(rea);
                        if (OnDirectZalvatroMessages != null)
                            OnDirectZalvatroMessages(this, rea);
                    }
                    else
                    {
                        // Each message in the collection goes to its own dialog, or to an open
                        // dialog with the same text.
                        var result = (IZalvatroMessageCollection) rea.Result;
                        foreach (IZalvatroMessage m in result)
                        {
                            _alertApp.Forms.DisplayZalvatroAlert(m.Content);
                        };
                    }
                    break;

                case AlertType.UpdateAvailable:
                    if (!DisplayAlerts)
                    {
                        var d = OnUpdateAvailable;
                        if (d != null)
                            d(rea);
                        if (OnDirectUpdateAvailable != null)
                            OnDirectUpdateAvailable(this, rea);
                    }
                    else
                    {
                        _alertApp.Forms.DisplayUpdateAlert(
                            "Une mise à jour est disponible");
                    };
                    break;

                case AlertType.Error:
                    if (!DisplayAlerts)
                    {
                        var d = OnError;
                        if (d != null)
                            d(rea);
                        if (OnDirectError != null)
                            OnDirectError(this, rea);
                    }
                    else
                    {
                        // Errors appear under the "Alertes" heading with the exception's message.
                        _alertApp.Forms.DisplayErrorAlert(
                            "Alertes", (Exception) rea.Result);
                    }
                    break;
                default:
                    // Any other AlertType value throws on whichever thread is handling the result.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
