using System;
using System.Threading;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.API.Processing;

namespace ComCaller
{
    /// <summary>
    /// Usage: ComCaller.exe &lt;tender folder, zip or .xml&gt;. Unlocks the loader (a program's own
    /// licence key; none here, so the mode is Trial), prints the bill of quantities of the tender,
    /// then the counts of new and updated deals of the user's ZALVATRO account.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var loader = new ZalvatroLoader();
            IDetectionEngine detection = loader.Detection;
            if (string.IsNullOrEmpty(detection.UserSettings.ZalvatroAccount))
            {
                // The account the user configures (the offline service's demo account).
                detection.UserSettings.ZalvatroAccount = "demo";
                detection.UserSettings.ZalvatroUserId = "demo";
                detection.UserSettings.Save();
            }
            using (var ready = new ManualResetEventSlim())
            {
                SimpleEventHandler onReady = () => ready.Set();
                detection.Events.EngineReady += onReady;
                loader.Unlock("Editeur", "Logiciel", string.Empty);
                ready.Wait(TimeSpan.FromSeconds(20));
                detection.Events.EngineReady -= onReady;
            }
            Console.WriteLine("Mode: {0}", loader.Mode);

            IProcessingEngine processing = loader.Processing;
            IProject project = processing.LoadProject(args[0]);
            if (project == null)
            {
                Console.WriteLine("Erreur: {0}", processing.GetLastError().Message);
                return 1;
            }
            Console.WriteLine("{0} ({1}): {2}", project.Name, project.Reference, project.BillOfQuantity.Title);
            Print(project.BillOfQuantity.WorkItems, 1);

            Console.WriteLine("Nouvelles affaires: {0}", detection.SearchNewDeals().Count);
            Console.WriteLine("Affaires mises à jour: {0}", detection.SearchUpdatedDeals().Count);
            return 0;
        }

        private static void Print(IWorkItemCollection workItems, int depth)
        {
            foreach (IWorkItem item in workItems)
            {
                string line = string.Format("{0}{1} {2}", new string(' ', 2 * depth), item.PriceNumber.Current.Value, item.Designation.Current.Value);
                IPriceItem price = item.AsPrice;
                if (price != null)
                    line += string.Format(" | {0} {1} x {2}", price.Quantity.Current.Value, price.Unit.Current.Value, price.UnitPrice.Current.Value);
                Console.WriteLine(line);
                IChapterItem chapter = item.AsChapter;
                if (chapter != null)
                    Print(chapter.WorkItems, depth + 1);
            }
        }
    }
}
