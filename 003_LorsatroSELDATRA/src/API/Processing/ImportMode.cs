namespace Lorsatro.SELDATRA.API.Processing
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Liste d’options de traitement de l’élément en cours d’import à la volée.
    /// </summary>
    [Guid("32d4ef7e-299a-463f-9ac0-8675c565ba38")]
    [ComVisible(true)]
    public enum ImportMode
    {
        /// <summary>
        /// Aucune anomalie n’a été décelée pendant l’import, le processus continue sans intervention.
        /// </summary>
        [DispId(1)]
        Allow,

        /// <summary>
        /// L’élément en cours est considéré comme ne faisant pas partie du métré. Il ne sera pas pris en compte par l’importeur. 
        /// </summary>
        [DispId(2)]
        Exclude,

        /// <summary>
        /// Une interprétation personnalisée a été attribuée à l’élément en cours de traitement.
        /// </summary>
        [DispId(3)]
        Change,
    }
}
