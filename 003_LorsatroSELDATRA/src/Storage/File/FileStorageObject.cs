namespace Lorsatro.SELDATRA.Storage.File
{
    /// <summary>
    /// A file or folder of a file store: Id is the full path, Name the file name.
    /// </summary>
    public abstract class FileStorageObject
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
