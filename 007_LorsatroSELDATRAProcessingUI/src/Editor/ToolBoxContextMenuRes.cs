namespace Lorsatro.SELDATRA.Processing.UI.Editor
{
    /// <summary>
    /// The items of the toolbox's context menu (the resource was missing; the texts are the
    /// plainest ones its keys give).
    /// </summary>
    internal static class ToolBoxContextMenuRes
    {
        public const string LevelDown = "Descendre d'un niveau (nouveau chapitre)";
        public const string LevelUp = "Monter d'un niveau";
        public const string ChangeToChapter = "Transformer en chapitre";
        public const string ChangeToComment = "Transformer en commentaire";
        public const string Undo = "Annuler";
        public const string Redo = "Rétablir";
        public const string DiscardAll = "Tout annuler";
    }
}
