/*
 * Holds a name paired with a double value, both freely settable.
 */
namespace Lorsatro.SELDATRA.AXViewer
{
    public class ZoomItem
    {
        public string Name { get; set; }
        public double Value { get; set; }
    }
}
