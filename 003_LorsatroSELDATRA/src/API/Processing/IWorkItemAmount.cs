namespace Lorsatro.SELDATRA.API.Processing
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// L’objet Amount représente la valeur de la cellule montant d’une ligne de montant du métré.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWorkItemAmount : IWorkItemField<INumericValue>
    {
        [DispId(1)]
        new INumericValue Current { get; }

        [DispId(2)]
        new INumericValue Original { get; }

        [DispId(3)]
        new bool IsModified { get; }
    }
}
