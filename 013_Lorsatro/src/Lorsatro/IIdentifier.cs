namespace Lorsatro
{
    /// <summary>
    /// Exposes a unique identifier of type T.
    /// </summary>
    public interface IIdentifier<T>
    {
        /// <summary>
        /// Identifiant unique de l'objet.
        /// </summary>
        T Id { get; }
    }
}
