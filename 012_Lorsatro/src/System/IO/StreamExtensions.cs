using System.IO;

namespace System.IO
{
	/// <summary>
	/// Provides <see cref="Stream"/> extensions.
	/// </summary>
	public static class StreamExtensions
	{
		#region Extension Methods

		/// <summary>
		///     Copies the stream to the destination stream !
		/// </summary>
		/// <param name="stream">Source stream !</param>
		/// <param name="destination">Target stream !</param>
		public static void CopyTo(this Stream stream, Stream destination)
		{
			// Copies from the source's current position in 4096-byte chunks until Read returns 0.
			// On .NET 4.5 the instance method Stream.CopyTo takes precedence, so this one runs
			// only when called as StreamExtensions.CopyTo(...).
			var buffer = new byte[4096];
			var bytesRead = 0;

			// get the source stream and copy it into the target stream !
			while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) != 0)
			{
				destination.Write(buffer, 0, bytesRead);
			}
		}

		/// <summary>
		///     Returns an object that, when disposed, restores the stream position to whence it was before SavePosition
		///     was called. The object is intended be used within a <code>using</code> clause.
		/// </summary>
		/// 
		/// <param name="stream">Le flux dont on sauvegarde la position courante !</param>
		/// <returns>Objet qui restora le flux à l'emplacement actuelle lors de sa disposition !</returns>
		public static IDisposable SavePosition(this Stream stream)
		{
			// Disposing the returned object moves the stream back to its current position.
			return new Lorsatro.IO.RestoreStreamPosition(stream);
		}

		#endregion
	}
}
