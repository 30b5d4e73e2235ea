using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Collection d'éléments
    /// </summary>
    [Guid("1b10fd5f-83c8-44f3-ae09-b25e870f6e2d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IWorkItemCollection : System.Collections.Generic.ICollection<IWorkItem>
    {
        /// <summary>
        /// Index de la collection d'éléments.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        [DispId(1)]
        IWorkItem this[int index] { get; }

        /// <summary>
        /// Retourne le nombre d'éléments de la collection d' éléments.
        /// </summary>
        [DispId(2)]
        new int Count { get; }
    }
}
