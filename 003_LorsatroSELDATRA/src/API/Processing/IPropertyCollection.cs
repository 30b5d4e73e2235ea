namespace Lorsatro.SELDATRA.API.Processing
{
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Une collection de propriétés provenant du métré éditeur
    /// </summary>
    [Guid("10a300bf-44d5-48b1-b62b-15534c04b4a2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IPropertyCollection : ICollection
    {
        /// <summary>
        /// Accès aléatoire à la collection
        /// </summary>
        /// <param name="index">l'index de la propriété à accéder</param>
        [DispId(1)]
        IProperty this[int index] { get; }
    }
}
