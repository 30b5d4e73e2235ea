using Lorsatro;
using Lorsatro.IO;

namespace System.IO
{
	public static class StreamExtensions
	{
		/// <summary>
		/// Copies data from one stream to another
		/// </summary>
		/// <remarks>
		/// Input stream deals in relative positions. This means that whatever the current position in input stream it will copied
		/// from this position onwards.
		/// </remarks>
		/// <param name="input">Input sream.</param>
		/// <param name="output">Output stream</param>
		public static void CopyTo(this Stream input, Stream output)
		{
			Enforce.NotNull(input);
			Enforce.NotNull(output);

			byte[] buffer;
			using (new RestoreStreamPosition(input))
			{
				// Increase buffer size to 32K
				buffer = new byte[32768];
				int length;
				// Read can return fewer bytes than asked before the end. Only 0 marks the end, so
				// the loop continues until then.
				while ((length = input.Read(buffer, 0, buffer.Length)) > 0)
				{
					output.Write(buffer, 0, length);
				}
				output.Flush();
			}
		}
    }
}
