using System;

namespace Lorsatro.SELDATRA.Storage
{
    /// <summary>
    /// The name under which StoreFactory registers a store ("File", "Zip").
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class StoreNameAttribute : Attribute
    {
        public StoreNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
