using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    /// <summary>
    /// Indexed collection of notices; Count is redeclared from ICollection.
    /// </summary>
    [ComVisible(true)]
    [Guid("10bcce4c-30d8-42d5-ae4d-969b0ebdd906")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INoticeCollection : ICollection
    {
        [DispId(1)]
        INotice this[int index] { get; }

        new int Count { get; }
    }
}
