using System.Text;
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.Formatter
{
    /// <summary>
    /// Appends one row to the caller's builder and joins its fields with fieldSep.
    /// </summary>
    public interface IRowFormatter
    {
        // Définit une ligne dans un format arbitraire
        void FormatRow(StringBuilder stringBuilder, IWorkItem workItem, string fieldSep);
    }
}
