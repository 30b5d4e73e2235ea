using System;

namespace Lorsatro
{
    /// <summary>
    /// Carries a mutable version number of the object.
    /// </summary>
    public interface IVersioned
    {
        /// <summary>
        /// Version de l'objet.
        /// </summary>
        Version Version { get; set; }
    }
}
