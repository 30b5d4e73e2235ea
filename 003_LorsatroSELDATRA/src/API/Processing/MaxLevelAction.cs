using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Les valeurs de cette enumération indique à l’importeur quelle action doit être prise
    /// lorsque la structure de l’arbre du métré dépasse la profondeur maximale décrit par la méthode
    /// <see cref="IAwareImporter.GetMaxLevel">IAwareImporter.GetMaxLevel</see>.
    /// </summary>
    [Guid("f546a540-b4c4-4f00-886b-819469d55a15")]
    [ComVisible(true)]
    public enum MaxLevelAction
    {
        /// <summary>
        /// Retourner au niveau le plus haut de l’arbre.
        /// </summary>
        [DispId(1)]
        Top,
        /// <summary>
        /// Descendre au niveau le plus bas de l’arbre
        /// </summary>
        [DispId(2)]
        Bottom,
    }
}
