using Lorsatro.UI;

namespace Lorsatro.Toolkit.Core
{
    /// <summary>
    /// The About content (version and mode); its form comes with the tray program.
    /// </summary>
    public interface IAboutView : IView
    {
    }

    /// <summary>
    /// The dialog that shows an <see cref="IAboutView" />.
    /// </summary>
    public interface IAboutDialog : IViewDialog
    {
    }
}
