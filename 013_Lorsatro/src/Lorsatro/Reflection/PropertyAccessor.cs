/*
 * Looks up the named property once, at construction, and reuses that PropertyInfo for every Get
 * and Set on any TTarget instance.
 */
using System.Reflection;

namespace Lorsatro.Reflection
{
    /// <summary>
    /// Reads and writes one named public property of TTarget through reflection.
    /// </summary>
    public class PropertyAccessor<TTarget, TProperty> : IPropertyAccessor<TTarget, TProperty>
    {
        private readonly PropertyInfo _property;

        public PropertyAccessor(string propertyName)
        {
            // GetProperty matches public properties by exact name and returns null for an unknown
            // name.
            _property = typeof(TTarget).GetProperty(propertyName);
        }

        public TProperty Get(TTarget target)
        {
            return (TProperty)_property.GetValue(target, null);
        }

        public void Set(TTarget target, TProperty value)
        {
            _property.SetValue(target, value, null);
        }
    }
}
