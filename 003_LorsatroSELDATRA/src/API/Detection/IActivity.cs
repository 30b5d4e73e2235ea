using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente une activité liée à la codification des DIE.
    /// </summary>
    [Guid("d1dde808-7f5e-4ede-a26f-195dd058524f"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IActivity
    {
        /// <summary>
        /// La cote de l'activité dans la nomenclature NAF.
        /// </summary>
        [DispId(1), Description("Permet de récupérer la thème du lot")]
        string Code
        {
            // Read-only pair: Code holds the NAF nomenclature entry and Designation holds its
            // meaning.
            get;
        }

        /// <summary>
        /// La signification de l'activité.
        /// </summary>
        [DispId(2), Description("Permet de récupérer la description du thème associé au lot")]
        string Designation
        {
            get;
        }
    }
}
