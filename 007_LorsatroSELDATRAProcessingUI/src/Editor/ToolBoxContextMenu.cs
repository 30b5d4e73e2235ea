/*
 * An empty WinForms ContextMenu subclass that gives the tool box menu its own type.
 */
using System.Windows.Forms;

namespace Lorsatro.SELDATRA.Processing.UI.Editor
{
    public class ToolBoxContextMenu : ContextMenu
    {
    }
}
