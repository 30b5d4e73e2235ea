/*
 * Runs the ComCaller example's Main on the bundled tender file with the console captured in a
 * StringWriter. It then checks the exit code and a few printed lines: the mode, one price line and
 * the two deal counts.
 */
using System;
using System.IO;
using Tests.Detection;
using Xunit;

namespace Tests.Processing
{
    /// <summary>
    /// The README's example (examples/ComCaller) on the offline detection service.
    /// </summary>
    public class ExampleTests
    {
        [Fact]
        public void ComCaller_PrintsTheTenderTreeAndTheDealCounts()
        {
            OfflineService.Install();
            var output = new StringWriter();
            TextWriter console = Console.Out;
            // Console.Out is swapped for the whole process, so the finally block restores it even
            // when Main throws or the assertion fails; otherwise later output would go into this
            // writer.
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, ComCaller.Program.Main(new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Zalvatro", "tender_v11.xml") }));
            }
            finally
            {
                Console.SetOut(console);
            }

            string text = output.ToString();
            Assert.Contains("Mode: Trial", text);
            Assert.Contains("      1.1.1 Béton de propreté | 12.5 m3 x 0", text);
            Assert.Contains("Nouvelles affaires: 1", text);
            Assert.Contains("Affaires mises à jour: 0", text);
        }
    }
}
