/*
 * Maps a storage container onto the directory whose path is Id, treating child directories as
 * containers and files as documents. Each create and open first calls FileNameAlreadyExists, which
 * compares the name with the listed children and then with the file system. Each returned object
 * gets Id set to the combined full path and Name set to the bare name. File-system errors are
 * wrapped in StoreException.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Lorsatro.SELDATRA.Storage.File
{
    public class FileContainer : FileStorageObject, IContainer
    {
        #region IContainer Members

        /// <summary>
        /// Joins the container directory with a child name; for example, Id C:\data and name a.xml
        /// give C:\data\a.xml. The Enforce.NotEmpty check and any Path.Combine failure both surface
        /// as StoreException.
        /// </summary>
        public string GetFullPath(string name)
        {
            try
            {
                return Path.Combine(Id, Enforce.NotEmpty(name));
            }
            catch (Exception ex)
            {
                throw new StoreException(StoreRes.InvalidPathException, ex);
            }
        }

        /// <summary>
        /// Matches the names EnumElements returns with case-sensitive Equals, then tests directly
        /// for a file or a directory of that name, skipping this second test for a null or empty
        /// name; either kind counts as a match.
        /// </summary>
        private bool FileNameAlreadyExists(string name)
        {
            try
            {
                foreach (IStorageObject storageObject in EnumElements())
                    if (storageObject.Name.Equals(name))
                        return true;
                if (!string.IsNullOrEmpty(name) && (System.IO.File.Exists(Path.Combine(Id, name)) || Directory.Exists(Path.Combine(Id, name))))
                    return true;
            }
            catch (Exception ex)
            {
                throw new StoreException(StoreRes.ElementCheckNameException, ex);
            }
            return false;
        }

        public IContainer CreateContainer(string name)
        {
            if (FileNameAlreadyExists(name))
            {
                // An existing file or directory of the same name blocks creation.
                throw new StoreException(StoreRes.ContainerAlreadyExistsException, GetFullPath(name));
            }
            try
            {
                Directory.CreateDirectory(GetFullPath(name));
            }
            catch (Exception ex)
            {
                throw new StoreException(string.Format(StoreRes.CreateContainerException, GetFullPath(name)), ex);
            }
            return new FileContainer
            {
                Id = GetFullPath(name),
                Name = name
            };
        }

        public IDocument CreateDocument(string name)
        {
            if (FileNameAlreadyExists(name))
            {
                throw new StoreException(StoreRes.DocumentAlreadyExistsException, GetFullPath(name));
            }

            try
            {
                // Creates an empty file and closes the handle at once; the returned FileDocument
                // refers to the file only by its path.
                Stream fileStream = System.IO.File.Create(GetFullPath(name));
                fileStream.Close();
            }
            catch (Exception ex)
            {
                throw new StoreException(string.Format(StoreRes.CreateDocumentException, GetFullPath(name)), ex);
            }

            return new FileDocument(this)
            {
                Id = GetFullPath(name),
                Name = name
            };
        }

        /// <summary>
        /// With replace true, an existing entry is reopened through OpenDocument rather than
        /// recreated, so its content is kept; with replace false this behaves like the
        /// single-argument overload.
        /// </summary>
        public IDocument CreateDocument(string name, bool replace)
        {
            if (FileNameAlreadyExists(name))
            {
                if (replace)
                {
                    return OpenDocument(name);
                }
                throw new StoreException(StoreRes.DocumentAlreadyExistsException, GetFullPath(name));
            }
            try
            {
                Stream fileStream = System.IO.File.Create(GetFullPath(name));
                fileStream.Close();
            }
            catch (Exception ex)
            {
                throw new StoreException(string.Format(StoreRes.CreateDocumentException, GetFullPath(name)), ex);
            }

            return new FileDocument(this)
            {
                Id = GetFullPath(name),
                Name = name
            };
        }

        /// <summary>
        /// Builds a snapshot list, directories first and then files, with each file given this
        /// container as its parent; later changes on disk do not appear in the returned list.
        /// </summary>
        public IEnumerable<IStorageObject> EnumElements()
        {
            var files = new List<IStorageObject>();
            try
            {
                foreach (string dirName in Directory.GetDirectories(Id))
                {
                    files.Add(new FileContainer
                    {
                        Id = dirName,
                        Name = Path.GetFileName(dirName)
                    });
                }
                foreach (string fileName in Directory.GetFiles(Id))
                {
                    files.Add(new FileDocument(this)
                    {
                        Id = fileName,
                        Name = Path.GetFileName(fileName)
                    });
                }
            }
            catch (Exception ex)
            {
                throw new StoreException(string.Format(StoreRes.ContainerEnumElementException, Id), ex);
            }
            return files;
        }

        /// <summary>
        /// Only checks that the name exists; the directory is not read until the returned container
        /// is used.
        /// </summary>
        public IContainer OpenContainer(string name)
        {
            if (FileNameAlreadyExists(name))
            {
                return new FileContainer
                {
                    Id = GetFullPath(name),
                    Name = name
                };
            }
            throw new StoreException(StoreRes.OpenContainerException, GetFullPath(name));
        }

        public IDocument OpenDocument(string name)
        {
            if (FileNameAlreadyExists(name))
            {
                return new FileDocument(this)
                {
                    Id = GetFullPath(name),
                    Name = name
                };
            }
            throw new StoreException(StoreRes.OpenDocumentException, GetFullPath(name));
        }

        public ElementType Type
        {
            get { return ElementType.Container; }
        }

        #endregion

    }
}
