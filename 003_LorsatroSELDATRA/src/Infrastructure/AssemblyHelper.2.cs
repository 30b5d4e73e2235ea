using System;
using System.IO;
using System.Reflection;


namespace Lorsatro.SELDATRA.Infrastructure
{
    public static class AssemblyHelper
    {
        /// <summary>
        /// The assembly file is looked up next to the executing assembly. Returns
        /// major.minor.build, for example "2.1.3".
        /// </summary>
        public static string GetAssemblyVersion(string assemblyName)
        {
            Version version = AssemblyName.GetAssemblyName(String.Format("{0}\\{1}", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), assemblyName)).Version;
            return version.ToString(3);
        }
    }
}
