namespace Lorsatro.UI
{
    /// <summary>
    /// Marks a view that stands as a window of its own (a dialog).
    /// </summary>
    public interface IWindow
    {
    }
}
