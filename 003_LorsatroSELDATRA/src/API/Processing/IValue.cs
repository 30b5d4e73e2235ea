using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Représente un objet polymorphe pouvant prendre les valeurs possible d’une cellule de l’éditeur DPGF / DQE
    /// </summary>
    [ComVisible(false)]
    public interface IValue<T>
    {
        /// <summary>
        /// Type String dynamique. Peut être un nombre comme un texte.
        /// </summary>
        T Value { get; }
    }
}
