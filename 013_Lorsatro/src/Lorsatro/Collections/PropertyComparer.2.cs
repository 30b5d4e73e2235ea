/*
 * Orders objects by the value of one named property, read through a PropertyAccessor, using the
 * default comparer of the property type.
 */
using System.Collections.Generic;
using Lorsatro.Reflection;

namespace Lorsatro.Collections
{
    internal class PropertyComparer<TTarget, TProperty> : IComparer<TTarget>
    {
        private readonly PropertyAccessor<TTarget, TProperty> _propertyAccessor;

        public PropertyComparer(string propertyName)
        {
            _propertyAccessor = new PropertyAccessor<TTarget, TProperty>(propertyName);
        }

        private TProperty GetPropertyValue(TTarget target)
        {
            return _propertyAccessor.Get(target);
        }

        public int Compare(TTarget target1, TTarget target2)
        {
            TProperty value1 = GetPropertyValue(target1);
            TProperty value2 = GetPropertyValue(target2);
            // Comparer<T>.Default places null before any non-null value, so targets whose property
            // is null sort first.
            return Comparer<TProperty>.Default.Compare(value1, value2);
        }
    }
}
