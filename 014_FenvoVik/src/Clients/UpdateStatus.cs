/*
 * Update outcomes, placed in the server contract's XML namespace so XmlSerializer matches their
 * names.
 */
using System.Xml.Serialization;

namespace FenvoVik.Clients
{
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/Lorsatro.UpdateServer.Contract")]
    public enum UpdateStatus
    {
        UpdateCompleted,
        UpdateFailed,
        NoUpdateNeeded
    }
}
