using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Les informations de comptes nécessaire aux services SELDATRA. Ces informations sont toutes requises pour que les
    /// services fonctionnent correctement :
    /// <para>Vous êtes tenu de remplir tous les éléments de ce type avant de tenter l'appel d'une fonction acceptant
    /// ce type en paramètre.</para>
    /// </summary>
    [Guid("65e7b8cf-c5f2-4772-be0f-65898fc4b5d6"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAccountData
    {
        /// <summary>
        /// Récupère ou initialise la raison sociale de l'entreprise.
        /// </summary>
        [DispId(1), Description("Nom de l'entreprise")]
        string CompanyName
        {
            // All eight properties must be filled before this object is passed to any call that
            // takes it. This interface holds no check of its own, so an empty field reaches the
            // service as is.
            get; set;
        }

        /// <summary>
        /// Récupère ou initialise le numéro SIRET de l'entreprise.
        /// </summary>
        [DispId(2), Description("SIRET de l'entreprise")]
        string RegistrationNumber
        {
            // SIRET is kept as text, so leading zeros and the exact digits are preserved.
            get; set;
        }

        /// <summary>
        /// Récupère ou initialise le code postal de l'entreprise.
        /// </summary>
        [DispId(3), Description("Code Postal")]
        string PostCode
        {
            // The post code is text as well, for the same reason, since some codes begin with
            // zero.
            get; set;
        }

        /// <summary>
        /// Récupère ou initialise le code d'activité de de l'entreprise.
        /// </summary>
        [DispId(4), Description("Code d'activité")]
        string ActivityCode
        {
            get; set;
        }

        /// <summary>
        /// Récupère ou initialise le prénom du créateur du compte.
        /// </summary>
        [DispId(5), Description("Prénom de l'utilisateur")]
        string FirstName
        {
            get; set;
        }

        /// <summary>
        /// Récupère ou initialise le nom du créateur du compte.
        /// </summary>
        [DispId(6), Description("Nom de l'utilisateur")]
        string LastName
        {
            get; set;
        }

        /// <summary>
        /// Récupère ou initialise l'adresse de courrier électronique du créateur du compte.
        /// </summary>
        [DispId(7), Description("Adresse de courrier électronique de l'utilisateur")]
        string Email
        {
            get; set;
        }

        /// <summary>
        /// Récupère ou initialise le numéro de téléphone de l'entreprise.
        /// </summary>
        [DispId(8), Description("Numéro de téléphone")]
        string PhoneNumber
        {
            get; set;
        }
    }
}
