using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    [Guid("961a7b33-016e-452b-b3a4-014d03d2237d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IBillOfQuantityEditor
    {
        /// <summary>
        /// Undo and Redo return void, so read these flags first to know whether a call will act.
        /// </summary>
        [DispId(1)]
        bool CanUndo { get; }

        [DispId(2)]
        bool CanRedo { get; }

        [DispId(3)]
        IWorkItemSelection CurrentSelection { get; }

        /// <summary>
        /// Commands keep ids from 128 upward, after the properties at 1 to 3. A new command takes
        /// the next free id, 138.
        /// </summary>
        [DispId(128)]
        bool IsCommandAvailable(BillOfQuantityEditCommand command);

        /// <summary>
        /// Monte d'un niveau l'élément actif.
        /// </summary>
        [DispId(129)]
        bool LevelUp();

        /// <summary>
        /// Descend d'un niveau l'élément actif.
        /// </summary>
        /// <param name="newChapterPriceNumber">
        /// Identication du nouveau chapître si l'élément actif est un élément de prix,
        /// sinon ignoré.
        /// </param>
        /// <param name="newChapterDesignation">
        /// Désignation du nouveau chapître si l'élément actif est un élément de prix,
        /// sinon ignoré.
        /// </param>
        [DispId(130)]
        bool LevelDown(string newChapterPriceNumber, string newChapterDesignation);

        /// <summary>
        /// Transforme l'élément actif en commentaire.
        /// </summary>
        [DispId(131)]
        bool TransformToComment();

        /// <summary>
        /// Transforme l'élément actif en chapître. L'élément actif doit être un élément de prix.
        /// </summary>
        [DispId(132)]
        bool TransformToChapter();

        /// <summary>
        /// Annule la dernière opération réalisée.
        /// </summary>
        [DispId(133)]
        void Undo();

        /// <summary>
        /// Rétablit la dernière opération annulée.
        /// </summary>
        [DispId(134)]
        void Redo();

        /// <summary>
        /// Enregistre la collection dans la source de données.
        /// </summary>
        [DispId(135)]
        void Validate();

        /// <summary>
        /// Enabling and disabling are separate calls, not one setter, and each returns its own
        /// bool.
        /// </summary>
        [DispId(136)]
        bool EnablePriceItemLinks();

        [DispId(137)]
        bool DisablePriceItemLinks();
    }
}
