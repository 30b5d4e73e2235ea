/*
 * Defines a store of containers and documents addressed by string ids. IStore is implemented
 * explicitly, so callers reach it only through the interface. Each open request passes two checks
 * before the subclass fetches the element: first that the id exists as the expected kind, then
 * that its actual kind matches. Either failure throws a StoreException carrying the resource
 * message and the id. Subclasses supply the five abstract members that do the lookups.
 */
namespace Lorsatro.SELDATRA.Storage
{
    public abstract class StoreBase : IStore
    {
        #region IStore Members

        IContainer IStore.Root
        {
            // The root is fetched directly, without the existence and kind checks used for ids.
            get { return GetRootContainer(); }
        }

        IContainer IStore.OpenContainer(string containerId)
        {
            return GetContainer(containerId);
        }

        IDocument IStore.OpenDocument(string documentId)
        {
            return GetDocument(documentId);
        }

        #endregion

        #region Methods

        private IContainer GetContainer(string containerId)
        {
            // CheckIfExists receives the expected kind, so a subclass may already reject an id of
            // the wrong kind at this step.
            if (CheckIfExists(containerId, ElementType.Container) == false)
            {
                throw new StoreException(
                    StoreRes.OpenContainerException,
                    containerId);
            }
            // The second check covers subclasses whose existence test ignores the kind, for
            // example an id that exists but names a document.
            if (GetElementType(containerId) != ElementType.Container)
            {
                throw new StoreException(StoreRes.OpenContainerException,
                                         containerId); // Error container may be a document
            }
            return GetContainerById(containerId);
        }

        private IDocument GetDocument(string documentId)
        {
            if (CheckIfExists(documentId, ElementType.Document) == false)
            {
                throw new StoreException(
                    StoreRes.OpenDocumentException, documentId);
            }
            if (GetElementType(documentId) != ElementType.Document)
            {
                throw new StoreException(
                    StoreRes.OpenDocumentException, documentId);
            }
            // Reached only after both checks pass, so GetDocumentById can assume a document with
            // this id exists.
            return GetDocumentById(documentId);
        }

        protected abstract ElementType GetElementType(string id);

        protected abstract bool CheckIfExists(string id,
                                              ElementType elementType);

        protected abstract IContainer GetRootContainer();

        protected abstract IContainer GetContainerById(string id);
        protected abstract IDocument GetDocumentById(string id);

        #endregion
    }
}
