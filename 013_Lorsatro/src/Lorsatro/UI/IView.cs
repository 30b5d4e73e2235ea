namespace Lorsatro.UI
{
    /// <summary>
    /// Base contract for views that can signal a busy state.
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Attend que la fenêtre soit prête pour la saisie.
        /// </summary>
        void Wait(bool waiting);
    }
}
