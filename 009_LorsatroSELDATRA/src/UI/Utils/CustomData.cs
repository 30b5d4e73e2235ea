namespace Lorsatro.SELDATRA.UI.Utils
{
    /// <summary>
    /// Texts that an editor's skin may customize (a string property of the skin, see
    /// <see cref="DXHelper.GetCustomString"/>); without one the default text is used.
    /// </summary>
    public static class CustomData
    {
        /// <summary>
        /// The caption of the forms that have no standard title.
        /// </summary>
        public static string FormTitlePrefix
        {
            get { return Get("FormTitlePrefix", "ZALVATRO Connect"); }
        }

        /// <summary>
        /// The text of the trial bar; {0} is the number of days left.
        /// </summary>
        public static string TrialRemainingDays
        {
            get { return Get("TrialRemainingDays", "Version d'essai : il vous reste <b>{0}</b> jour(s)."); }
        }

        private static string Get(string propertyName, string defaultText)
        {
            var text = DXHelper.GetCustomString(propertyName);
            return string.IsNullOrEmpty(text) ? defaultText : text;
        }
    }
}
