/*
 * Finds a DET document in a storage container and pairs it with a BPX document whose Id has the
 * same stem, returning both in a BPXObject. PDF patterns are tried before TIF patterns. The class
 * also holds the fixed zoom choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Lorsatro.SELDATRA.Storage;
namespace Lorsatro.SELDATRA.AXViewer
{
    public class DocumentViewerUtils
    {
        /// <summary>
        /// Six entries pair a label with a scale factor from 0.25 to 4.0. The last two carry 0 and
        /// -1, which are not scale factors and need separate handling wherever Value is used.
        /// </summary>
        internal static readonly List<ZoomItem> ZoomModes = new List<ZoomItem>()
        {
            new ZoomItem() { Name = "25%", Value = 0.25d },
            new ZoomItem() { Name = "50%", Value = 0.5d },
            new ZoomItem() { Name = "75%", Value = 0.75d },
            new ZoomItem() { Name = "100%", Value = 1.0d },
            new ZoomItem() { Name = "200%", Value = 2.0d },
            new ZoomItem() { Name = "400%", Value = 4.0d },
            new ZoomItem() { Name = "Page complète", Value = 0.0d },
            new ZoomItem() { Name = "Adapter largeur", Value = -1.0d },
        };


        /// <summary>
        ///  Recupère l'objet BPXObject à partir du conteneur interne 
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        public static BPXObject GetBPXObjectFromIContainer(IContainer container)
        {
            // The TIF search runs only when no DET PDF exists. A DET PDF without a BPX PDF still
            // gives a non-null result, so TIF files are then skipped. Null means neither kind of
            // DET was found.
            BPXObject bpxObject = GetBPXObjectFromSpecifiedExtensions(container, ResourceVisu.DETPDFFileExtensionRegex, ResourceVisu.BPXPDFFileExtensionRegex) ??
                                  GetBPXObjectFromSpecifiedExtensions(container, ResourceVisu.DETTIFFileExtensionRegex, ResourceVisu.BPXTIFFileExtensionRegex);

            return bpxObject;
        }

        public static BPXObject GetBPXObjectFromSpecifiedExtensions(IContainer container, string DETFileExtensionRegex, string BPXFileExtensionRegex)
        {
            //Récupération d'un LOI ou d'un DET sauvegardé dans une LRA
            BPXObject bpxContainer = new BPXObject();
            // A DET document is required, and without one the method returns null. A missing BPX
            // only leaves HasBPXDocument false.
            IDocument detContainer = FindMatchExtension(container, DETFileExtensionRegex);

            if (detContainer != null)
            {
                bpxContainer.HasDETDocument = true;
                bpxContainer.DETDocument = detContainer;

                IDocument bpxFound = FindMatchExtensionAndName(container, BPXFileExtensionRegex, bpxContainer.DETDocument);

                if (bpxFound != null)
                {
                    bpxContainer.HasBPXDocument = true;
                    bpxContainer.BPXDocument = bpxFound;
                }

                return bpxContainer;

            }

            return null;

        }

        private static IDocument FindMatchExtension(IContainer container, string extension)
        {
            // Names are lowercased before matching, so a lowercase pattern matches any casing. The
            // first matching Document element wins.
            return container.EnumElements()
                 .Where(e => Regex.IsMatch(e.Name.ToLower(), extension) && e.Type == ElementType.Document)
                 .FirstOrDefault() as IDocument;
        }

        private static IDocument FindMatchExtensionAndName(IContainer container, string extension, IStorageObject document)
        {
            // Pairing compares Ids, not names. Each Id loses as many trailing characters as the
            // pattern string's length minus one, and the stems must be equal. For example, a
            // 15-character pattern cuts 14 characters from each Id. An Id shorter than that makes
            // Substring throw, but only after its name has matched.
            return container.EnumElements()
                 .Where(e => Regex.IsMatch(e.Name.ToLower(), extension) && e.Id.Substring(0, e.Id.Length - (extension.Length - 1)).Equals(document.Id.Substring(0, document.Id.Length - (extension.Length - 1))) 
                        && e.Type == ElementType.Document)
                 .FirstOrDefault() as IDocument;
        }


    }
}
