using System.IO;


namespace  Lorsatro.SELDATRA.Infrastructure
{
    public class ShellUtils
    {
        /// <summary>
        /// folderPath must already exist. The System attribute is added to the folder's existing
        /// attributes, not put in their place.
        /// </summary>
        public static void SetFolderIcon(string folderPath, string iconPath, string folderToolTip)
        {
            // Desktop.ini contents
            // [.ShellClassInfo]
            // InfoTip=My folder
            // IconFile=Filesys.ico
            // IconIndex=0
            string desktopIni = Path.Combine(folderPath, "desktop.ini");
            // Any existing desktop.ini is replaced, not merged, so other settings it held are
            // lost.
            if (File.Exists(desktopIni))
                File.Delete(desktopIni);
            using (var sw = File.CreateText(desktopIni))
            {
                sw.WriteLine("[.ShellClassInfo]");
                sw.WriteLine("InfoTip=" + folderToolTip);
                sw.WriteLine("IconFile=" + iconPath);
                // Always selects the first icon in IconFile.
                sw.WriteLine("IconIndex=0");
            }
            // Mark both the Desktop.ini file as hidden and system
            File.SetAttributes(desktopIni,
                              File.GetAttributes(desktopIni) | FileAttributes.Hidden | FileAttributes.System);
            // Mark the folder as System which makes Windows look for and honor the Desktop.ini file
            File.SetAttributes(folderPath, File.GetAttributes(folderPath) | FileAttributes.System);

        }
    }
}
