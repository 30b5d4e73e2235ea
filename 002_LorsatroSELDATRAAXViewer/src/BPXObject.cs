/*
 * Pairs two optional storage documents, each with its own presence flag set separately.
 */
using Lorsatro.SELDATRA.Storage;

namespace Lorsatro.SELDATRA.AXViewer
{
    public class BPXObject
    {
        public Lorsatro.SELDATRA.Storage.IDocument BPXDocument { get; set; }
        public Lorsatro.SELDATRA.Storage.IDocument DETDocument { get; set; }
        public bool HasBPXDocument { get; set; }
        public bool HasDETDocument { get; set; }

        /// <summary>
        /// Both flags start false while both documents remain null.
        /// </summary>
        public BPXObject()
        {
            HasBPXDocument = false;
            HasDETDocument = false;
        }
    }
}
