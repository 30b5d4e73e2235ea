/*
 * Works on an imported project through its selection and report. Its methods format, edit through
 * an editor object, finish, and save to text or XML, each save returning a string.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("6faf9e2b-f38e-41d4-a25f-ce638df04158")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProjectImporter
    {
        IWorkItemSelection Selection { get; }

        IReport Report { get; }

        void     Format();
        IBillOfQuantityEditor Edit();
        void     Done();
        string   SaveToTxt();
        string   SaveToXml();
    }
}
