using System;
using System.ComponentModel;

namespace Lorsatro
{
    /// <summary>
    /// Marque une interface de syntaxe fluent qui ne doit pas apparaître dans la
    /// complétion intellisense de Visual Studio.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IFluentSyntax
    {
        /// <summary>
        /// Redeclared only to hide object.GetType from IntelliSense on fluent interfaces.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        Type GetType();
    }
}
