namespace Lorsatro.SELDATRA.UI.DX
{
    /// <summary>
    /// Handles <see cref="LinkLabelControl.LinkClicked"/>.
    /// </summary>
    public delegate void LinkClickedEventHandler(object sender, LinkClickedEventArgs e);
}
