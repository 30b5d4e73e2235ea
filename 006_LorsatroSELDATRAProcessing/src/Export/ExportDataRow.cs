/*
 * Holds one export row: an Id with its quantity and unit price.
 */
namespace Lorsatro.SELDATRA.Processing.Export {
    class ExportDataRow {
        public string Id { get; set; }
        public double Quantity { get; set; }
        public double UnitPrice { get; set; }
    }
}
