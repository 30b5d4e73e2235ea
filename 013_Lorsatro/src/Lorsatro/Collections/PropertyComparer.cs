using System;
using System.Collections.Generic;

namespace Lorsatro.Collections
{
    /// <summary>
    /// Compares properties.
    /// </summary>
    internal class PropertyComparer<TTarget> : IComparer<TTarget>
    {
        /// <summary>
        /// Object actually handling comparison.
        /// </summary>
        private readonly IComparer<TTarget> _comparer;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyComparer{TTarget}"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public PropertyComparer(string propertyName)
        {
            // An unknown property name makes GetProperty return null, so the next line throws
            // NullReferenceException. A name matching more than one property throws
            // AmbiguousMatchException.
            Type targetType = typeof(TTarget);
            Type propertyType = targetType.GetProperty(propertyName).PropertyType;

            // The comparer is closed over both the target type and the property's own type, and is
            // created with the property name as its only constructor argument.
            Type comparerType = typeof(PropertyComparer<,>).MakeGenericType(
                new[] { targetType, propertyType });
            // The created object must implement IComparer<TTarget>, or this cast throws
            // InvalidCastException.
            _comparer = (IComparer<TTarget>)Activator.CreateInstance(
                comparerType, new object[] { propertyName });
        }

        /// <summary>
        /// Performs the comparison of two TTarget instances.
        /// </summary>
        /// <param name="x">The x instance</param>
        /// <param name="y">The  y instance</param>
        /// <returns>Position of x relatively to that of y</returns>
        protected virtual int DoCompare(TTarget x, TTarget y)
        {
            return _comparer.Compare(x, y);
        }

        #region IComparer<TTarget> members

        /// <summary>
        /// Compares two instances.
        /// </summary>
        /// <param name="x">An instance to compare.</param>
        /// <param name="y">An instance to compare with.</param>
        /// <returns>A negative value if <paramref name="x"/> comes before <paramref name="y"/>, 
        /// a positive value if it comes after, 0 if they occupy the same position</returns>
        public int Compare(TTarget x, TTarget y)
        {
            // Goes through the virtual DoCompare so derived comparers can adjust the result.
            return DoCompare(x, y);
        }

        #endregion

    }

    /// <summary>
    /// Compares properties taking sort order into account.
    /// </summary>
    /// <typeparam name="TTarget">Type which properties we need to handle</typeparam>
    internal class PropertySortComparer<TTarget> : PropertyComparer<TTarget>
    {
        /// <summary>
        /// Sort direction for objects that we compare.
        /// </summary>
        private readonly System.ComponentModel.ListSortDirection _direction;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySortComparer{TTarget}"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="direction">The direction.</param>
        public PropertySortComparer(string propertyName, System.ComponentModel.ListSortDirection direction)
            : base(propertyName)
        {
            _direction = direction;
        }

        /// <summary>
        /// Performs actual comparison of two instances.
        /// </summary>
        /// <param name="x">Instance to compare</param>
        /// <param name="y">Instance to compare with</param>
        /// <returns>-1 if <paramref name="x"/> positions before <paramref name="y"/>, 
        /// 1 if <paramref name="x"/> positions after <paramref name="y"/>,
        /// 0 if <paramref name="x"/> and <paramref name="y"/> occupy same position</returns>
        protected override int DoCompare(TTarget x, TTarget y)
        {
            int result = base.DoCompare(x, y);

            if (_direction == System.ComponentModel.ListSortDirection.Descending)
            {
                // Negation reverses the order for descending sorts. Unchecked negation of
                // int.MinValue gives int.MinValue again, so that one result is not reversed.
                result = -result;
            }

            return result;
        }
    }
}
