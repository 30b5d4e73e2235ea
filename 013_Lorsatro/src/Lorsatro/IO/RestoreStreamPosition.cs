using System.IO;

namespace Lorsatro.IO
{
    /// <summary>
    /// Classe permettant de sauvegarder la position d'un flux et de la restaurer
    /// en fin d'utilisation. Afin de s'assurer que la position sera toujours restaurée,
    /// l'utilisation de cette classe doit être faite à l'intérieur d'une instruction
    /// "using" ou d'un bloc "try..finally".
    /// </summary>
    public class RestoreStreamPosition : System.IDisposable
    {
        private readonly long _oldPosition;
        private readonly Stream _stream;

        /// <summary>
        /// The stream must be non-null and seekable, otherwise the position could not be read back.
        /// </summary>
        public RestoreStreamPosition(Stream stream)
        {
            Enforce.NotNull(stream);
            Enforce.That(stream, s => s.CanSeek, IORes.StreamNotSeekable);

            _stream = stream;
            _oldPosition = stream.Position;
        }

        /// <summary>
        /// CanSeek is checked again because the stream may have been closed before disposal.
        /// </summary>
        public void Dispose()
        {
            if (_stream.CanSeek)
            {
                _stream.Position = _oldPosition;
            }
        }
    }
}
