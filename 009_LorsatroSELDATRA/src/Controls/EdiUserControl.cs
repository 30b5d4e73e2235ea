using Lorsatro.SELDATRA.UI.Common;

namespace Lorsatro.Controls
{
    /// <summary>
    /// The base of the document viewer (002): the UI's base control, whose Wait shows the wait
    /// cursor.
    /// </summary>
    public class EdiUserControl : ucBase
    {
    }
}
