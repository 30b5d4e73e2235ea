/*
 * Kinds of result that AlertEngine reports; DetectionAlerts switches on them to choose an event or
 * a pop-up.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Alert.Detection.Services
{
    [ComVisible(true)]
    [Guid("278a5abc-31b4-42f1-b586-ac7689b69f9b")]
    public enum AlertType
    {
        NewDeals,
        UpdatedDeals,
        DealsToLoad,
        ZalvatroMessage,
        UpdateAvailable,
        Error
    }
}
