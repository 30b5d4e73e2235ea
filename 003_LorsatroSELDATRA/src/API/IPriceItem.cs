/*
 * Describes a priced line of the work-item tree: quantity, unit and unit price, flags for
 * duplicated, linked, reference, PM and fixed items, the duplicated and linked item lists, and two
 * setters for price and quantity.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("8771822E-7F90-4879-A1C9-B33E1EF935E8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPriceItem : IWorkItem
    {
        /// <summary>
        /// This interface's own properties start at dispatch ID 7, right after the six redeclared
        /// base members at IDs 1 to 6 below.
        /// </summary>
        [DispId(7)]
        IWorkItemQuantity Quantity { get; }

        [DispId(8)]
        IWorkItemUnit Unit { get; }

        [DispId(9)]
        IWorkItemUnitPrice UnitPrice { get; }

        [DispId(10)]
        bool IsDuplicated { get; }

        [DispId(11)]
        bool IsLinked { get; }

        [DispId(12)]
        bool IsReference { get; }

        [DispId(13)]
        IPriceItem ReferenceItem { get; }

        [DispId(14)]
        bool IsPM { get; }

        [DispId(15)]
        bool IsFixed { get; }

        [DispId(128)]
        IWorkItemCollection GetDuplicatedItems();

        [DispId(129)]
        IWorkItemCollection GetLinkedItems();

        /// <summary>
        /// Unit price and quantity change only through these methods, because the matching
        /// properties have no setters.
        /// </summary>
        [DispId(130)]
        void SetUnitPrice(double value);

        [DispId(131)]
        void SetQuantity(double value);

        [DispId(1)]
        new string Id { get; }

        [DispId(2)]
        new IWorkItemPriceNumber PriceNumber { get; }

        [DispId(3)]
        new IWorkItemDesignation Designation { get; }

        [DispId(4)]
        new IWorkItemParent Parent { get; }

        [DispId(5)]
        new IWorkItemLevel Level { get; }

        [DispId(6)]
        new IWorkItemType ItemType { get; }
    }
}
