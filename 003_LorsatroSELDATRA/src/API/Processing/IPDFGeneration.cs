using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="IPDFGeneration"/>.
    /// </summary>
    [Guid("b367c992-c24e-45d3-a525-1cc00036be82")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPDFGeneration
    {
        /// <summary>
        /// Accesseur du status retourné de la création les fichers pdfs à la fin des traitements
        /// </summary>
        [DispId(1)]
        ExecResult Status { get; }

        /// <summary>
        /// Accesseur de la collection des fichiers pdfs qui sont crées après le traitement 
        /// </summary>
        [DispId(2)]
        IStringCollection PDFFiles { get; }
    }
}
