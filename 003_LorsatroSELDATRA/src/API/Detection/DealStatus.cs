using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Précise le status d'une affaire sélectionnée dans l'application.
    /// </summary>
    [Guid("ed832bde-9b64-4054-a9c1-8fed35a1f896"), ComVisible(true)]
    public enum DealStatus
    {
        /// <summary>
        /// Each dispatch id is one above its value; keep both in step when adding a member.
        /// </summary>
        [DispId(1)]
        New = 0,

        [DispId(2)]
        Selected = 1,

        [DispId(3)]
        Integrated = 2,

        [DispId(4)]
        Deleted = 3,
    }
}
