/*
 * Shows a wait form on its own STA thread, but only if the operation is still running after a
 * one-second delay, so short operations never flash a dialog. ShowWaitForm creates the event and
 * starts the thread. HideWaitForm signals the event, closes any form already on screen, and clears
 * the shared static state. All three fields change under one lock, and the worker compares the
 * event it captured with the current one to notice a hide that ran during its delay.
 */
using System.Threading;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.Logging;

namespace Lorsatro.SELDATRA.UI.Common
{
    public static class SplashManager
    {
        private static readonly object ThisLock = new object();

        /// <summary>
        /// Milliseconds the worker waits on the event before showing the form; a hide within this
        /// time means no form appears.
        /// </summary>
        private const int WaitFormDelay = 1000;

        private static System.Windows.Forms.Form _waitForm;
        private static ManualResetEvent _waitFormEvent;
        private static Thread _waitFormThread;

        private class WaitFormData
        {
            private readonly System.Windows.Forms.Form _parentForm;
            private readonly string _message;

            public WaitFormData(System.Windows.Forms.Form parentForm, string message)
            {
                _parentForm = parentForm;
                _message = message;
            }

            public System.Windows.Forms.Form ParentForm
            {
                get
                {
                    return _parentForm;
                }
            }

            public string Message
            {
                get
                {
                    return _message;
                }
            }
        }

        public static void HideWaitForm()
        {
            lock (ThisLock)
            {
                // Nothing is showing, so an unpaired or repeated call just returns.
                if (_waitFormThread == null || _waitFormEvent == null)
                {
                    Log.Default.Debug("[WaitForm] WaitForm already closed");
                    return;
                }

                Log.Default.Debug("[WaitForm] Set sync event to signaled");
                // Signalling first wakes a worker still in its delay, which then returns without
                // creating a form.
                _waitFormEvent.Set();

                if (_waitForm != null && _waitForm.IsHandleCreated)
                {
                    Log.Default.Debug("[WaitForm] Close WaitForm");

                    // The form belongs to the worker thread, so it is closed there; closing an
                    // ApplicationContext's main form ends Application.Run and lets the thread
                    // exit.
                    _waitForm.Invoke(new System.Windows.Forms.MethodInvoker(() => _waitForm.Close()));
                }

                _waitForm = null;
                _waitFormEvent = null;
                _waitFormThread = null;
            }
        }

        public static void ShowWaitForm(System.Windows.Forms.Form parentForm)
        {
            ShowWaitForm(parentForm, null);
        }

        public static void ShowWaitForm(System.Windows.Forms.Form parentForm, string msg)
        {
            lock (ThisLock)
            {
                // A wait thread already exists, so nested shows are ignored rather than stacked.
                if (_waitFormThread != null)
                {
                    return;
                }

                _waitFormEvent = new ManualResetEvent(false);
                // Background so it never keeps the process alive; cultures are copied from the
                // caller for the form's formatting and resources.
                _waitFormThread = new Thread(WaitFormProcess)
                {
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
                    IsBackground = true
                };
                _waitFormThread.SetApartmentState(ApartmentState.STA);
                var data = new WaitFormData(parentForm, msg);
                _waitFormThread.Start(data);
            }
        }

        private static void WaitFormProcess(object data)
        {
            Log.Default.Debug("[WaitForm] Thread is starting");

            var d = (WaitFormData)data;

            // Captured once, so the check under the lock can tell whether HideWaitForm ran
            // meanwhile.
            var waitEvent = _waitFormEvent;
            if (waitEvent == null || waitEvent.WaitOne(WaitFormDelay, false))
            {
                Log.Default.Debug("[WaitForm] Process has already completed, no need to show WaitForm");
                return;
            }

            System.Windows.Forms.Form form;
            lock (ThisLock)
            {
                // HideWaitForm may have run after the wait timed out.
                if (_waitFormEvent != waitEvent)
                {
                    Log.Default.Debug("[WaitForm] Process has already completed, no need to show WaitForm");
                    return;
                }
                Log.Default.Debug("[WaitForm] Process is still running, show WaitForm");

                form = new frmWait(d.ParentForm, d.Message);
                // Create the handle now so HideWaitForm can close the form from here on.
                var handle = form.Handle;
                _waitForm = form;
            }

            var applicationContext = new System.Windows.Forms.ApplicationContext(form);
            // Pumps messages on this thread until the form closes.
            System.Windows.Forms.Application.Run(applicationContext);
        }
    }
}
