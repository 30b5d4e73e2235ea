/*
 * Bundles a DevExpress AlertControl with an AlertInfo in one struct so both can be passed
 * together.
 */
namespace SELDATRA.Managers
{
    using DevExpress.XtraBars.Alerter;

    public struct WaitingAlert
    {
        public AlertControl Alert;
        public AlertInfo Info;

        public WaitingAlert(AlertControl alert, AlertInfo info)
        {
            Alert = alert;
            Info = info;
        }
    }
}
