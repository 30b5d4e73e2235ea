namespace Lorsatro.IO
{
    /// <summary>
    /// Textes des messages d'erreur d'entrée/sortie (ressource Lorsatro.IO.IORes).
    /// </summary>
    internal class IORes
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Lorsatro.IO.IORes", typeof(IORes).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Le flux doit permettre le déplacement (Seek).
        /// </summary>
        internal static string StreamNotSeekable
        {
            get { return ResourceManager.GetString("StreamNotSeekable"); }
        }
    }
}
