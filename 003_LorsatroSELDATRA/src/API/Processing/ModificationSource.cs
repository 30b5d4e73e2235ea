namespace Lorsatro.SELDATRA.API.Processing
{
    using System;

    /// <summary>
    /// Indique la source de la modification de la valeur d’une cellule du métré.
    /// </summary>
    [Flags]
    public enum ModificationSource
    {
        /// <summary>
        /// Rien n’indique que la valeur de la cellule ait été modifiée.
        /// </summary>
        Rule = 0x0,

        /// <summary>
        /// La valeur de la cellule semble avoir été altérée ou le résultat d’un traitement automatique puisqu’aucune formule n’y est rattachée.
        /// </summary>
        Manual = 0x1,
    }
}
