/*
 * Runs the GuideConfigurator entry point inside the test process, on the registry and a temporary
 * guide folder, and captures its console output. The first run, with no registry tree, must report
 * that no guide exists. The second run has two guide paths and three edition values seeded, and
 * must report the guide that has no XML folder, configure the other one, and rewrite the Outil
 * variables in outils.xml.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.Win32;
using Xunit;

namespace Tests.Toolkit
{
    /// <summary>
    /// GuideConfigurator's Main, on the registry of this run (MONO_REGISTRY_PATH) and a guide folder.
    /// </summary>
    public class GuideConfiguratorTests
    {
        private const string GuideKey = "SOFTWARE\\Sage\\Edition Pilotée\\EPV3\\SQL Server";
        private const string XLKey = "SOFTWARE\\Sage\\Edition Pilotée\\2.20\\Client\\SQL Server";

        /// <summary>
        /// Restores Console.Out in finally, so a throwing Main does not leave later tests writing
        /// into this buffer.
        /// </summary>
        private static string RunMain()
        {
            MethodInfo main = Assembly.Load("GuideConfigurator").EntryPoint;
            var output = new StringWriter();
            TextWriter previous = Console.Out;
            Console.SetOut(output);
            try { main.Invoke(null, new object[] { new string[0] }); }
            finally { Console.SetOut(previous); }
            return output.ToString();
        }

        [Fact]
        public void Main_WritesInstalledXLEditionsIntoOutils_AndReportsMissingGuide()
        {
            // With false, a missing key does not throw, so each run starts from an empty tree.
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Sage", false);
            Assert.Contains("Aucun guide interactif", RunMain());

            // The GUID suffix keeps runs in separate folders.
            string folder = Path.Combine(Path.GetTempPath(), "guide" + Guid.NewGuid().ToString("N"));
            string xmlFolder = Path.Combine(folder, "fscommand", "XML");
            Directory.CreateDirectory(xmlFolder);
            string outils = Path.Combine(xmlFolder, "outils.xml");
            File.WriteAllText(outils, "<data><variable name=\"Outil15\"><row><column>old</column></row></variable></data>");
            try
            {
                // the first guide's folder has no XML folder: it is reported and the next one is still configured
                Directory.CreateDirectory(Path.Combine(folder, "Paie"));
                Registry.LocalMachine.CreateSubKey(GuideKey).SetValue("GuidePaie", folder + "\\Paie\\Guide.exe");
                // This exe sits in the folder root, whose fscommand\XML holds outils.xml.
                Registry.LocalMachine.CreateSubKey(GuideKey).SetValue("GuideGescom", folder + "\\Guide.exe");
                RegistryKey xl = Registry.LocalMachine.CreateSubKey(XLKey);
                xl.SetValue("ComptabilitéXL", "1");
                // Stored as an integer rather than a string, so both value kinds are read.
                xl.SetValue("PaieXL", 1);
                xl.SetValue("GestionXL", "0");

                string output = RunMain();
                Assert.Contains("Le fichier de configuration des guides n'existe pas", output);
                Assert.Contains("reconfiguré avec succès", output);

                var doc = new XmlDocument();
                doc.Load(outils);
                // Throws if the variable is missing, so every variable asserted here must exist.
                Func<string, string> column = name => doc.SelectSingleNode("/data/variable[@name='" + name + "']/row/column").InnerText.Trim();
                Assert.Equal("EPXLC", column("Outil14"));
                Assert.Equal("", column("Outil15"));
                Assert.Equal("EPXLP", column("Outil16"));
                Assert.Equal("", column("Outil17"));
                Assert.Equal("", column("Outil18"));
                // Outil15 is rewritten in place, not added a second time.
                Assert.Single(doc.SelectNodes("/data/variable[@name='Outil15']"));
            }
            finally
            {
                // Runs even when an assertion fails, so no registry keys or folders are left
                // behind.
                Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Sage", false);
                Directory.Delete(folder, true);
            }
        }
    }
}
