using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API
{
    /// <summary>
    /// Mode d'exécution de l'application.
    /// </summary>
    [Guid("5e8ae1d4-7275-4fe0-9a30-449efd7a944b"), ComVisible(true)]
    public enum ExecutionMode
    {
        /// <summary>
        /// Le logiciel est éxécuté en mode évaluation.
        /// </summary>
        [DispId(1)]
        Trial = 0,

        /// <summary>
        /// Le logiciel est éxécuté en mode complet.
        /// </summary>
        [DispId(2)]
        Full = 1,

        /// <summary>
        /// Le logiciel est éxécuté en mode test (données de test du service).
        /// </summary>
        [DispId(3)]
        Test = 2,
    }
}
