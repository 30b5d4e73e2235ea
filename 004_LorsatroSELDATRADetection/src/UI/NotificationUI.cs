/*
 * Shows new alerts and service messages to the user through one NewAlertDisplayManager created per
 * instance. Each call runs inside a safe invoker whose fallback is false. It fetches data from the
 * engine's notification service and hands it to the display manager. An exception inside is
 * logged, reported to the detection error manager as an internal error, and turned into false.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.API.Detection.UI;
using Lorsatro.SELDATRA.Detection.Services;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.Logging;
using Log = Lorsatro.SELDATRA.Infrastructure.Log;

#pragma warning disable 1591
#pragma warning disable 0618

namespace Lorsatro.SELDATRA.Detection.UI
{
    [Guid("1071adba-b4b5-410e-a3c5-67f3e7fe08d1")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class NotificationUI : INotificationUI
    {
        private readonly NewAlertDisplayManager _alertManager;
        private readonly ExecContext _context;
        private readonly ISafeInvoker _invoker;

        internal NotificationUI(ExecContext context, ISafeInvoker invoker)
        {
            _context = context.NotNull();
            _invoker = invoker.NotNull();

            // One display manager serves every call on this instance.
            _alertManager = new NewAlertDisplayManager(this._context);
        }

        bool INotificationUI.ShowAlert()
        {
            return _invoker.SafeInvoke(() =>
            {
                // When alert display is turned off in user settings, nothing is fetched and the
                // call still reports success.
                if (!_context.DetectionEngine.UserSettings.DisplayAlerts)
                {
                    return true;
                }

                try
                {
                    var alert = _context.DetectionEngine.Notifications.RetrieveAlert();
                    _alertManager.NotifyAlert(_context.DetectionEngine.Account, alert);
                    return true;
                }
                catch (Exception ex)
                {
                    Log.Default.Error(ex.ToString());
                    _context.DetectionErrorManager.Notify(
                        ErrorCodes.InternalError,
                        ex.Message);
                    return false;
                }
            }, false);
        }

        bool INotificationUI.ShowMessages()
        {
            return _invoker.SafeInvoke(() =>
                {
                    try
                    {
                        // Messages are shown one by one; an exception from one stops the loop, so
                        // later messages are not shown, and the call returns false.
                        foreach (IZalvatroMessage message in _context.DetectionEngine.Notifications.RetrieveMessages())
                        {
                            this._alertManager.NotifyZalvatroMessage(message);
                        }
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Log.Default.Error(ex.ToString());
                        _context.DetectionErrorManager.Notify(
                            ErrorCodes.InternalError,
                            ex.Message);
                        return false;
                    }
                },
                false);
        }
    }
}
