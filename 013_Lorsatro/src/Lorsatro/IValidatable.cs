namespace Lorsatro
{
    /// <summary>
    /// Implementers report invalid state by throwing from Validate.
    /// </summary>
    public interface IValidatable
    {
        /// <summary>
        /// Lance la validation de l'objet. Une erreur doit être déclenchée
        /// si l'objet est invalide.
        /// </summary>
        void Validate();
    }
}
