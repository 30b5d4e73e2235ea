using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API
{
    /// <summary>
    /// Version du logiciel.
    /// </summary>
    [Guid("77c83e13-6254-472c-a328-b7c1de04d17f"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IVersion
    {
        /// <summary>
        /// Numéro de version majeure.
        /// </summary>
        [DispId(1)]
        int Major { get;}

        /// <summary>
        /// Numéro de version mineure.
        /// </summary>
        [DispId(2)]
        int Minor { get; }

        /// <summary>
        /// Numéro de build.
        /// </summary>
        [DispId(3)]
        int Build { get; }

        /// <summary>
        /// Version d'SELDATRA.
        /// </summary>
        [DispId(4)]
        string Text { get; }
    }
}
