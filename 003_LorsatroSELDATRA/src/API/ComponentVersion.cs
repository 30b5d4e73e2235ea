/*
 * Exposes one assembly's version to COM callers as separate number parts and as text. Initialize
 * must run before any property is read, because each property reads the static Version that
 * Initialize sets.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("92d5357d-f831-417d-b035-dfe57f4c9c67")]
    public class ComponentVersion : IVersion
    {
        #region Fields

        private static System.Version Version;

        #endregion

        #region Constructors

        internal ComponentVersion()
        {
        }

        #endregion

        #region Properties

        public int Build
        {
            get { return Version.Build; }
        }

        public int Major
        {
            get { return Version.Major; }
        }

        public int Minor
        {
            get { return Version.Minor; }
        }

        public string Text
        {
            get { return Version.ToString(3); }
        }

        #endregion

        #region Methods

        public static void Initialize(Assembly assembly)
        {
            // The argument passes through Enforce.NotNull before its name is read. A later call
            // replaces the version seen by every instance, because the field is static.
            Version = Enforce.NotNull(assembly).GetName().Version;
        }

        #endregion
    }
}
