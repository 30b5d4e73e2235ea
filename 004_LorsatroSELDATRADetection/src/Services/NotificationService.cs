/*
 * Supplies the notification interface with alerts and messages, each fetched from the current
 * execution context's internal detection engine through a safe invoker that substitutes a fallback
 * value. The account state gates both calls, so a disabled account never reaches the engine.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Detection.Domain;
using Lorsatro.SELDATRA.Infrastructure;

namespace Lorsatro.SELDATRA.Detection.Services
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("78ebc21f-bf41-409d-a9a4-a1d39fe1205f")]
    public class NotificationService : INotificationService
    {
        private readonly ISafeInvoker _invoker;

        internal NotificationService(ISafeInvoker invoker)
        {
            _invoker = invoker;
        }

        private IAccount Account
        {
            get
            {
                return ExecContext.Current.DetectionEngine.Account;
            }
        }

        /// <summary>
        /// Disabled accounts get ZalvatroAlert.Empty without a service call; ZalvatroAlert.Error is
        /// the invoker's fallback.
        /// </summary>
        IZalvatroAlert INotificationService.RetrieveAlert()
        {
            return _invoker.SafeInvoke(
                
                    () =>
                    this.Account.Status != AccountStatus.Disabled
                        ? ExecContext.Current.InternalDetectionEngine.RetrieveAlert(true)
                        : ZalvatroAlert.Empty,
                ZalvatroAlert.Error); 
        }

        /// <summary>
        /// Only a Full account that is not Disabled reaches the engine; every other account gets a
        /// new empty collection, and the invoker's fallback is ZalvatroMessageCollection.Empty.
        /// </summary>
        IZalvatroMessageCollection INotificationService.RetrieveMessages()
        {
            return _invoker.SafeInvoke(
                
                    () =>
                    this.Account.Type != AccountType.Full || this.Account.Status == AccountStatus.Disabled
                        ? new ZalvatroMessageCollection()
                        : ExecContext.Current.InternalDetectionEngine.ListZalvatroMessages(),
                ZalvatroMessageCollection.Empty);
        }
    }
}
