namespace Lorsatro.SELDATRA.UI.DX
{
    /// <summary>
    /// A single link block that holds a text and the address it links to.
    /// </summary>
    internal class LinkBlock
    {
        /// <summary>
        /// Both values are fixed at construction and stored unchecked, so either may be null.
        /// </summary>
        private readonly string _link;
        private readonly string _linkText;

        /// <summary>
        /// Initializes a new instance of the LinkBlock class.
        /// </summary>
        /// <param name="linkText">A Link's text.</param>
        /// <param name="link">A link's address.</param>
        public LinkBlock(string linkText, string link)
        {
            _linkText = linkText;
            _link = link;
        }

        /// <summary>
        /// Link to a URI.
        /// </summary>
        public string Link
        {
            // Returned exactly as given. It is not parsed or validated as a URI.
            get { return _link; }
        }

        /// <summary>
        /// Text to display.
        /// </summary>
        public string LinkText
        {
            get { return _linkText; }
        }
    }
}
