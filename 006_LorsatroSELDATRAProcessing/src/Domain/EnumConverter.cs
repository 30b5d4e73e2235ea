/*
 * Translates document types between the tender domain and the COM API: only Specification/DET and
 * BillOfQuantity/BPX have counterparts, and every other value falls to Unknown or Undefined.
 */
using System;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    /// <summary>
    /// Between the document types of a tender (DocumentType) and of the COM API (ComDocumentType).
    /// </summary>
    public static class EnumConverter
    {
        public static ComDocumentType From(DocumentType type)
        {
            switch (type)
            {
                case DocumentType.Specification:
                    return ComDocumentType.DET;
                case DocumentType.BillOfQuantity:
                    return ComDocumentType.BPX;
                // A round trip therefore loses unmatched values: DocumentType.Undefined goes to
                // Unknown and comes back as Undefined, and any other unmatched DocumentType also
                // comes back as Undefined.
                default:
                    return ComDocumentType.Unknown;
            }
        }

        public static DocumentType From(ComDocumentType type)
        {
            switch (type)
            {
                case ComDocumentType.DET:
                    return DocumentType.Specification;
                case ComDocumentType.BPX:
                    return DocumentType.BillOfQuantity;
                default:
                    return DocumentType.Undefined;
            }
        }
    }
}
