/*
 * Checks that StoreFactory turns an existing folder path into a FileStore and a zip file path into
 * a ZipStore. It then runs one shared create, write, list and read scenario against each store
 * through IStore. The folder test reads the written file straight from disk. The zip test disposes
 * the store and reopens the archive to read the document back. A last test checks that store
 * errors surface as StoreException with their message, and that a path under a missing folder
 * yields null.
 */
using System.IO;
using System.Linq;
using System.Text;
using Lorsatro.SELDATRA.Storage;
using Lorsatro.SELDATRA.Storage.File;
using Lorsatro.SELDATRA.Storage.Zip;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// The stores that StoreFactory gives for a folder and for a zip file.
    /// </summary>
    public class StoreTests
    {
        /// <summary>
        /// Each call gives a new, randomly named folder under the temp path, so tests don't share
        /// files.
        /// </summary>
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "core-store-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Decodes the document's whole content as UTF-8; disposing the reader also disposes the
        /// stream that Read returned.
        /// </summary>
        private static string ReadText(IDocument document)
        {
            using (var reader = new StreamReader(document.Read(), Encoding.UTF8))
                return reader.ReadToEnd();
        }

        /// <summary>In a container made by the store: create a document, write, list, read back.</summary>
        private static void CreateWriteListRead(IStore store)
        {
            IContainer docs = store.Root.CreateContainer("docs");
            IDocument document = docs.CreateDocument("devis.txt");
            document.Write(new MemoryStream(Encoding.UTF8.GetBytes("Lot 1 : gros oeuvre")));
            // a folder of the same name elsewhere is no child of docs
            store.Root.CreateContainer("lots").CreateContainer("docs");

            Assert.Contains(store.Root.EnumElements(), e => e.Name == "docs" && e.Type == ElementType.Container);
            // Single fails unless docs lists exactly one element, so the lots/docs folder made
            // just before must not appear here.
            IStorageObject listed = docs.EnumElements().Single();
            Assert.Equal("devis.txt", listed.Name);
            Assert.Equal(ElementType.Document, listed.Type);
            Assert.Equal("Lot 1 : gros oeuvre", ReadText(docs.OpenDocument("devis.txt")));
        }

        [Fact]
        public void FolderStore_CreatesListsAndReadsDocuments()
        {
            string dir = NewFolder();
            IStore store = new StoreFactory().GetStoreFromPath(dir);

            Assert.IsType<FileStore>(store);
            CreateWriteListRead(store);
            // Shows that the FileStore maps a container to a subfolder and a document to a file of
            // the same name.
            Assert.Equal("Lot 1 : gros oeuvre", File.ReadAllText(Path.Combine(dir, "docs", "devis.txt")));
        }

        [Fact]
        public void ZipStore_CreatesListsAndReadsDocuments()
        {
            string zip = Path.Combine(NewFolder(), "dossier.zip");
            // An empty archive: only the end-of-central-directory record.
            File.WriteAllBytes(zip, new byte[] { 0x50, 0x4b, 0x05, 0x06 }.Concat(new byte[18]).ToArray());

            IStore store = new StoreFactory().GetStoreFromPath(zip);
            Assert.IsType<ZipStore>(store);
            CreateWriteListRead(store);
            ((ZipStore)store).Dispose();

            // A second store over the same archive must find the document, so the content is in
            // the file once the first store is disposed.
            using (var reopened = (ZipStore)new StoreFactory().GetStoreFromPath(zip))
            {
                Stream content = ((IStore)reopened).OpenDocument("docs/devis.txt").Read();
                Assert.True(content.CanSeek);
                Assert.Equal("Lot 1 : gros oeuvre", new StreamReader(content).ReadToEnd());
            }
        }

        [Fact]
        public void Errors_AreStoreExceptionsWithTheirMessage()
        {
            string dir = NewFolder();
            IStore store = new StoreFactory().GetStoreFromPath(dir);
            store.Root.CreateDocument("a.txt");

            var exists = Assert.Throws<StoreException>(() => store.Root.CreateDocument("a.txt"));
            Assert.Contains("Dokument s daným jménem již v úložišti existuje", exists.Message);
            // With true as second argument, creating an existing name succeeds.
            Assert.NotNull(store.Root.CreateDocument("a.txt", true));

            var missing = Assert.Throws<StoreException>(() => store.Root.OpenDocument("b.txt"));
            Assert.Contains("Otevření dokumentu selhalo", missing.Message);

            Assert.Throws<StoreException>(() => new StoreFactory().GetStore("Ftp"));
            // A path whose folder doesn't exist gives null, not an exception.
            Assert.Null(new StoreFactory().GetStoreFromPath(Path.Combine(dir, "nowhere", "x.zip")));
        }
    }
}
