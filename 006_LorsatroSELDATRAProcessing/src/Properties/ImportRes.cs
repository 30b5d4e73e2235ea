namespace Lorsatro.SELDATRA.Processing.Properties
{
    /// <summary>
    /// The texts of the import wizard's report (the resource was missing; the texts are the
    /// plainest ones its keys give).
    /// </summary>
    internal static class ImportRes
    {
        public const string UnSelectDetail = "Article non importé (chapitre non sélectionné) : {0}";
        public const string UnSelectSummary = "Articles des chapitres non sélectionnés";
    }
}
