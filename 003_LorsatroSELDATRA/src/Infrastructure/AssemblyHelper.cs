/*
 * Reports whether the process lacks a managed entry assembly, and reads the version of an assembly
 * file beside the executing one.
 */
using System;
using System.IO;
using System.Reflection;

namespace Lorsatro.SELDATRA.Infrastructure
{
    public static class AssemblyHelper
    {
        public static bool IsCOMContext
        {
            get
            {
                // Null when unmanaged code started the process.
                return Assembly.GetEntryAssembly() == null;
            }
        }

        public static string GetAssemblyVersion(string assemblyName)
        {
            var assemblyVersion = AssemblyName.GetAssemblyName(string.Format(@"{0}\{1}", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), assemblyName)).Version;
            return assemblyVersion.ToString(3);
        }
    }
}
