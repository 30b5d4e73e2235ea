/*
 * Folder inside a zip archive, identified by an entry path prefix held in Id, where an empty Id
 * means the archive root. Creating a folder or document wraps the change in BeginUpdate and
 * CommitUpdate on the shared ZipFile. Opening builds wrappers over paths without checking the
 * archive. Listing walks every entry and keeps those whose name, after the Id prefix, is one
 * segment with at most a trailing slash.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;

namespace Lorsatro.SELDATRA.Storage.Zip
{
    internal class ZipContainer : StoreContainerBase
    {

        private const String PathDelimiter = "/";

        private readonly ZipFile _archive;
        /// <summary>
        /// One segment with no inner slash, optionally ending in a single slash.
        /// </summary>
        private readonly Regex _directChildPattern = new Regex("^[^/]+/?$");


        public ZipContainer(ZipFile archive, String path)
            : base(path, ZipHelper.ExtractName(path))
        {
            _archive = archive;
        }

        internal ZipFile Archive
        {
            get { return _archive; }
        }

        protected override IContainer DoCreateContainer(String name)
        {
            String containerPath = BuildPath(name);

            //Create the new folder in archive
            _archive.BeginUpdate();
            try
            {
                _archive.AddDirectory(containerPath);
            }
            finally
            {
                // CommitUpdate runs in finally, so the update begun here is ended even when
                // AddDirectory throws.
                _archive.CommitUpdate();
            }

            // A folder entry is named with a final "/", as EnumElements gives it, so that the new
            // container lists its own children.
            var container = new ZipContainer(_archive, containerPath + PathDelimiter);
            return container;
        }

        protected override IDocument DoCreateDocument(String name, bool replace)
        {
            String docPath = BuildPath(name);

            if (_archive.GetEntry(docPath) != null)
            {
                // An existing entry with replace set is left untouched here; the returned document
                // just wraps it.
                if (!replace)
                    throw new StoreException("Le fichier existe déjà !");
            }
            else
            {
                _archive.BeginUpdate();
                try
                {
                    //Create new entry in archive
                    _archive.Add(new EmptyDocumentDataSource(), docPath);
                }
                finally
                {
                    _archive.CommitUpdate();
                }
            }

            //Create document instance
            var doc = new ZipDocument(this, docPath);
            return doc;
        }

        protected override IEnumerable<IStorageObject> DoEnumElements()
        {
            // Each enumeration rescans the whole archive lazily, producing elements as the caller
            // iterates.
            foreach (ZipEntry entry in _archive)
            {
                // Test appartenance
                if (!IsDirectChild(entry))
                    continue;

                IStorageObject element;
                if (entry.IsDirectory)
                {
                    // Subfolders take the full entry name as Id, so their own listings filter by
                    // that prefix.
                    element = new ZipContainer(_archive, entry.Name);
                }
                else
                {
                    element = new ZipDocument(this, entry.Name);
                }
                yield return element;
            }
        }

        protected override IContainer DoOpenContainer(String name)
        {
            // The slash is appended so the container's prefix matches only entries inside that
            // folder.
            return new ZipContainer(_archive, BuildPath(name) + PathDelimiter);
        }

        protected override IDocument DoOpenDocument(String name)
        {
            return new ZipDocument(this, BuildPath(name));
        }


        private String BuildPath(String name)
        {
            // An empty Id is the archive root, so names stay unprefixed; otherwise Id "docs" or
            // "docs/" with "a.txt" both give "docs/a.txt".
            if (String.IsNullOrEmpty(Id))
                return name;

            return Id.EndsWith(PathDelimiter) ? Id + name : Id + PathDelimiter + name;
        }

        private bool IsDirectChild(ZipEntry entry)
        {
            // Don't panic : Id is root path and entry.Name is implicit full path
            if (!entry.Name.StartsWith(Id, StringComparison.Ordinal))
                return false;

            int rootLength = Id.Length;
            string subPath = entry.Name.Substring(rootLength, entry.Name.Length - rootLength);

            // The remainder after the prefix decides. With Id "docs/", "docs/a.txt" leaves "a.txt"
            // and is listed, "docs/sub/b.txt" leaves "sub/b.txt" and is not, and the folder's own
            // entry leaves "" and is not.
            return _directChildPattern.IsMatch(subPath);
        }
    }
}
