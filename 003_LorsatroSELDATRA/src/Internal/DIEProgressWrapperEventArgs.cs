/*
 * Carries download progress in bytes and a Cancel flag that a handler can set.
 */
namespace Lorsatro.SELDATRA.Internal
{
    public class DIEProgressWrapperEventArgs
    {
        #region Properties

        public bool Cancel { get; set; }
        public long DownloadedBytes { get; set; }
        public long TotalBytes { get; set; }

        #endregion
    }
}
