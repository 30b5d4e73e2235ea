namespace Lorsatro.SELDATRA.Infrastructure
{
    /// <summary>
    /// Liste d'expressions régulières utilisées, pour valider des emails, numéros de téléphone, etc.
    /// </summary>
    public static class RegexPatterns
    {
        /// <summary>
        /// Both patterns are unanchored, so a match succeeds on text that only contains one.
        /// </summary>
        public const string Email = @"[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4}";
        public const string PhoneNumber = @"(?:\d{2}[\s.-]?){4}\d{2}";
    }
}
