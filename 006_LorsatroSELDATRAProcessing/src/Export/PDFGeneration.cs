/*
 * Holds a PDF export's result, a status and the produced files, set only by the constructor.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.Processing.Export
{
	/// <summary>
	/// With no class interface, COM clients reach members only through IPDFGeneration.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("81A9D28D-02E6-44E4-B1A6-25C8BE8E20C4")]
	[ComVisible(true)]
	public class PDFGeneration : IPDFGeneration
	{
		public IStringCollection PDFFiles { get; private set; }
		public ExecResult Status { get; private set; }

		public PDFGeneration(ExecResult status, IStringCollection pdfFiles)
		{
			PDFFiles = pdfFiles;
			Status = status;
		}
	}
}
