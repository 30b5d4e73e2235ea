using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lorsatro.Reflection
{
    /// <summary>
    /// Provides functionality to work with reflections.
    /// </summary>
    public static class ReflectionHelper
    {
        /// <summary>
        /// Gets all classes that are derived from specified type belonging to specified assemblies.
        /// </summary>
        /// <param name="baseType">Base type for reflection.</param>
        /// <param name="assemblies">Assemblies to search within.</param>
        /// <param name="allowAbstract">By default abstract classes does not considered to be derived. However, this behavior may be changed by setting this parameter to <c>true</c>.</param>
        /// <returns>Array of derived classes.</returns>
        public static Type[] GetDerivedClasses(Type baseType, Assembly[] assemblies, bool allowAbstract)
        {
            // Throws an ArgumentException with no message when baseType is not a class.
            if (!baseType.IsClass)
            {
                throw new ArgumentException();
            }

            // IsAssignableFrom is true for baseType itself. A non-abstract base class defined in a
            // searched assembly is therefore part of the result.
            List<Type> types = GetInheritedTypes(baseType, assemblies);

            return types.FindAll(delegate(Type x)
               {
                   // Abstract classes, including an abstract base type, are dropped unless
                   // allowAbstract is true.
                   return x.IsClass && (allowAbstract || !x.IsAbstract);
               }).ToArray();
        }

        /// <summary>
        /// Gets all interfaces that are derived directly or indirectly from specified base interface.
        /// </summary>
        /// <param name="baseType">Base istance type.</param>
        /// <param name="assemblies">Assemblies to seach within.</param>
        /// <returns>Array of derived interfaces.</returns>
        public static Type[] GetDerivedInterfaces(Type baseType, Assembly[] assemblies)
        {
            if (!baseType.IsInterface)
            {
                throw new ArgumentException();
            }

            List<Type> types = GetInheritedTypes(baseType, assemblies);

            // Includes baseType itself when it is defined in one of the assemblies.
            return types.FindAll(delegate(Type x)
                    {
                        return x.IsInterface;
                    }).ToArray();
        }

        /// <summary>
        /// Gets all classes that implements the specified interface.
        /// </summary>
        /// <param name="baseType">The type of the interface.</param>
        /// <param name="assemblies">Assemblies to search within.</param>
        /// <returns>Array of type object that actually implement specified interface.</returns>
        public static Type[] GetImplementingClasses(Type baseType, Assembly[] assemblies)
        {
            if (!baseType.IsInterface)
            {
                throw new ArgumentException();
            }

            List<Type> allTypes = GetInheritedTypes(baseType, assemblies);

            // Abstract classes are kept here, because only IsClass is checked.
            return allTypes.FindAll(delegate(Type x)
            {
                return x.IsClass;
            }).ToArray();
        }

        /// <summary>
        /// Gets all inherited types from specified base type.
        /// </summary>
        /// <param name="baseType">Base instance type.</param>
        /// <param name="assemblies">Assemblies to seach within.</param>
        /// <returns>List of inherited types</returns>
        private static List<Type> GetInheritedTypes(Type baseType, Assembly[] assemblies)
        {
            List<Type> result = new List<Type>();

            // An assembly listed twice contributes its types twice, because nothing removes
            // duplicates. GetTypes throws ReflectionTypeLoadException if any type fails to load,
            // which ends the whole search.
            foreach (Assembly assemlby in assemblies)
            {
                // Get all types
                Type[] types = assemlby.GetTypes();

                foreach (Type type in types)
                {
                    // Check inheritance
                    if (baseType.IsAssignableFrom(type))
                    {
                        result.Add(type);
                    }
                }
            }

            return result;
        }
    }
}
