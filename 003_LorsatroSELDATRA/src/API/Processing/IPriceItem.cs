/*
 * Price-line work item for COM. It has the shared item members, quantity, unit and unit price, and
 * duplicate, link and reference state, plus methods to list duplicates or links and to set the
 * quantity and unit price.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="IPriceItem"/>.
    /// </summary>
    [Guid("8771822E-7F90-4879-A1C9-B33E1EF935E8")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPriceItem : IWorkItem
    {
        [DispId(1)]
        string Id { get; }

        [DispId(2)]
        IWorkItemPriceNumber PriceNumber { get; }

        [DispId(3)]
        IWorkItemDesignation Designation { get; }

        [DispId(4)]
        IWorkItemParent Parent { get; }

        [DispId(5)]
        IWorkItemLevel Level { get; }

        [DispId(6)]
        IWorkItemType ItemType { get; }

        [DispId(7)]
        IWorkItemQuantity Quantity { get; }

        [DispId(8)]
        IWorkItemUnit Unit { get; }

        [DispId(9)]
        IWorkItemUnitPrice UnitPrice { get; }

        [DispId(10)]
        bool IsDuplicated { get; }

        /// <summary>
        /// Obsolete with an empty message and the error flag set to false, so .NET code that uses
        /// it compiles with a warning.
        /// </summary>
        [DispId(11), System.Obsolete("", false)]
        bool IsLinked { get; }

        [DispId(12)]
        bool IsReference { get; }

        /// <summary>
        /// Typed as IPriceItem, so the referenced item exposes the same members.
        /// </summary>
        [DispId(13)]
        IPriceItem ReferenceItem { get; }

        [DispId(14)]
        bool IsPM { get; }

        [DispId(15)]
        bool IsFixed { get; }

        /// <summary>
        /// Methods use DispIds from 128 up, apart from the properties' 1 to 15.
        /// </summary>
        [DispId(128)]
        IWorkItemCollection GetDuplicatedItems();

        [DispId(129)]
        IWorkItemCollection GetLinkedItems();

        [DispId(130)]
        void SetUnitPrice(double value);

        [DispId(131)]
        void SetQuantity(double value);
    }
}
