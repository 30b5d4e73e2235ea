/*
 * Writes each work item of a root as one text line. The constructor reads the field names, the
 * separator and an optional row formatter from the app config once. Write then walks the flat
 * work-item list, joins the mapped fields in order, and lets the formatter edit each row before it
 * is written.
 */
namespace Lorsatro.SELDATRA.Processing.Serialization
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;

    using Lorsatro.SELDATRA.API.Processing;
    using Lorsatro.SELDATRA.Formatter;
    using Lorsatro.SELDATRA.Processing.Domain;

    /// <summary>
    /// Writes the TXT import file: one row per work item, its fields in the order of the config's
    /// mapping (ImportTxtMapping, e.g. "Id;Type;Level;PriceNumber;Designation;Quantity;UnitPrice")
    /// joined by its separator. The row formatter plug-in named by ImportFileFormatter (its assembly
    /// name) may then change each row.
    /// </summary>
    internal class TxtImportFileWriter
    {
        private readonly string[] _fields;
        private readonly string _separator;
        private readonly IRowFormatter _formatter;

        public TxtImportFileWriter(IProcessingAppConfig config)
        {
            _separator = config.ImportTxtFieldSeparator;
            // Empty entries are dropped, so "Id;;Type;" yields two fields; each name is trimmed
            // later, in Write.
            _fields = config.ImportTxtMapping.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            _formatter = LoadFormatter(config.ImportFileFormatter);
        }

        public void Write(ComRootItem root, TextWriter writer)
        {
            foreach (ComWorkItemBase workItem in root.GetFlatWorkItemList())
            {
                // With fields Id and Quantity and separator "|", a price line gives "P12|3.5" and
                // a chapter gives "C4|", because non-price items get an empty string for price
                // fields.
                var row = new StringBuilder(string.Join(_separator, _fields.Select(f => GetField(workItem, f.Trim())).ToArray()));
                if (_formatter != null)
                    _formatter.FormatRow(row, workItem, _separator);
                writer.WriteLine(row.ToString());
            }
        }

        private static string GetField(ComWorkItemBase workItem, string field)
        {
            var priceItem = workItem as ComPriceItem;
            switch (field)
            {
                case "Id": return workItem.Id;
                case "Type": return workItem.ItemType.Current.Value.ToString();
                // Invariant culture keeps decimals such as 3.5 from being written as 3,5 under a
                // French locale.
                case "Level": return workItem.Level.Current.Value.ToString(CultureInfo.InvariantCulture);
                case "PriceNumber": return workItem.PriceNumber.Current.Value;
                case "Designation": return workItem.Designation.Current.Value;
                case "Unit": return priceItem == null ? string.Empty : priceItem.Unit.Current.Value;
                case "Quantity": return priceItem == null ? string.Empty : priceItem.Quantity.Current.Value.ToString(CultureInfo.InvariantCulture);
                case "UnitPrice": return priceItem == null ? string.Empty : priceItem.UnitPrice.Current.Value.ToString(CultureInfo.InvariantCulture);
                // An unknown field name yields an empty column, not an error, so the column count
                // still follows the mapping.
                default: return string.Empty;
            }
        }

        private static IRowFormatter LoadFormatter(string assemblyName)
        {
            if (string.IsNullOrEmpty(assemblyName))
                return null;
            // Uses the first exported, non-abstract type that implements IRowFormatter.
            // Assembly.Load throws if the assembly cannot be found, and First throws
            // InvalidOperationException if no such type exists, so the constructor fails;
            // Activator needs a public parameterless constructor.
            Type type = Assembly.Load(assemblyName).GetExportedTypes()
                .First(t => typeof(IRowFormatter).IsAssignableFrom(t) && !t.IsAbstract);
            return (IRowFormatter)Activator.CreateInstance(type);
        }
    }
}
