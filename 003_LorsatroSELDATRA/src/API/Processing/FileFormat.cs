/*
 * Text or XML file format, which COM callers select through DispIds 1 and 2.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    [ComVisible(true)]
    [Guid("f980aa95-9797-4439-a193-df7b07dd081f")]
    public enum FileFormat
    {
        [DispId(1)] Txt,
        [DispId(2)] Xml
    }
}
