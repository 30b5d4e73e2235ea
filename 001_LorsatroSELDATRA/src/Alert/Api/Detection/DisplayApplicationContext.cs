/*
 * Hosts the alert pop-up manager inside a WinForms ApplicationContext so Application.Run can keep
 * its message loop running.
 */
using ServiceWrapper = Lorsatro.SELDATRA.API.Detection.IDetectionEngine;
using System.Windows.Forms;

namespace Lorsatro.SELDATRA.Alert.Api.Detection
{
    public class DisplayApplicationContext : ApplicationContext
    {
        public NewAlertDisplayManager Forms;

        public DisplayApplicationContext(ServiceWrapper wrapper)
        {
            Forms = new NewAlertDisplayManager(wrapper, true);
        }
    }
}
