using System.IO;

namespace Lorsatro.Zalvatro.Serialization
{
    /// <summary>
    /// Changes the quantity and unit price of rows in a loaded tender file, then writes it out.
    /// Rows are named by their work-item source id.
    /// </summary>
    public interface IProjectUpdater
    {
        bool Modified { get; }

        void UpdateQuantity(string rowId, double value);

        void UpdateUnitPrice(string rowId, double value);

        void WriteTo(Stream output);
    }
}
