/*
 * COM-visible enum of the two file formats, Txt as 0 and Xml as 1, declared without dispatch ids.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("f980aa95-9797-4439-a193-df7b07dd081f")]
    public enum FileFormat
    {
        Txt,
        Xml
    }
}
