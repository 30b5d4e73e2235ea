/*
 * Runs the detection engine against the offline service's demo data, with one fresh engine per
 * test from OfflineService.Start after the constructor's Install. Failures are not thrown: the
 * calls return false, null or a Failed status, and the tests read the cause from GetLastError.
 * Reading deal detail and downloading a DIE need the user's confirmation. Those tests attach
 * Confirm to UserValidationRequired first and detach it at the end; without it GetDeal returns
 * null. Downloads run asynchronously, and each download test waits on a ManualResetEventSlim that
 * DownloadCompleted sets.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Infrastructure;
using Xunit;

namespace Tests.Detection
{
    /// <summary>
    /// The tray program's connect chain and the detection engine (deals, deal detail and process, account, DIE download, links)
    /// through the engine that ZalvatroLoader.Detection returns, on the offline service's demo data:
    /// deal 1002 is new, 1001 and 1003 are selected; the account is a full (client) account.
    /// </summary>
    public class DetectionTests
    {
        private const string Site = "http://btp.zalvatro.com/";

        /// <summary>
        /// xUnit builds a new instance for each test, so Install runs before every test, including
        /// those that delete, overwrite or replace demo files.
        /// </summary>
        public DetectionTests()
        {
            OfflineService.Install();
        }

        [Fact]
        public void ConnectChain_TestsMessagesAndCounts()
        {
            IDetectionEngine engine = OfflineService.Start();

            Assert.True(engine.TestConnection());
            IZalvatroMessageCollection messages = engine.ListZalvatroMessages();
            Assert.Equal(new[] { "Bienvenue", "Maintenance" }, messages.Select(m => m.Title));
            Assert.StartsWith("Bienvenue sur ZALVATRO Connect", messages[0].Content);

            ISearchResult newDeals = engine.SearchNewDeals();
            Assert.Equal(1, newDeals.Count);
            Assert.Equal(Site, newDeals.Url);
            ISearchResult updatedDeals = engine.SearchUpdatedDeals();
            // Zero because the demo data has no updated deal; the Url is still the site.
            Assert.Equal(0, updatedDeals.Count);
            Assert.Equal(Site, updatedDeals.Url);
            // A successful chain leaves no error behind.
            Assert.Null(engine.GetLastError());
        }

        [Fact]
        public void ConnectChain_WithoutTheStore_FailsAndReportsTheError()
        {
            IDetectionEngine engine = OfflineService.Start();
            // Removing the deal summaries file makes the next search fail; its return value is
            // ignored and the failure shows through GetLastError, whose message names the file.
            File.Delete(Path.Combine(OfflineService.Entities, "DealSummaryCollection.osl"));

            engine.SearchNewDeals();

            IError error = engine.GetLastError();
            Assert.NotNull(error);
            Assert.Contains("DealSummaryCollection.osl", error.Message);
        }

        [Fact]
        public void Deals_ListSearchDetailAndMarkProcessed()
        {
            IDetectionEngine engine = OfflineService.Start();
            IDealService deals = engine.Deals;
            // Without this handler GetDeal returns null, as the next test shows.
            engine.Events.UserValidationRequired += Confirm;

            Assert.Equal(new[] { 1002 }, deals.ListNewDeals().Select(d => d.Id));
            Assert.Equal(new[] { 1001, 1003 }, deals.ListSelectedDeals().Select(d => d.Id));
            Assert.Equal("Construction d'un gymnase", deals.GetDealSummary(1002).Title);

            IDeal deal = deals.GetDeal(1001);
            Assert.Equal("Commune de Saint-Ouen", deal.Contractor.Name);
            Assert.Equal("Lot 2 - Gros oeuvre", deal.Lot.Caption);
            Assert.Equal(DIEStatus.Available, deal.DIE.Status);

            Assert.True(engine.SetIntegrationStatus(1001, true));
            // Still just 1002, since 1001 was a selected deal, not a new one, before it was marked
            // processed.
            Assert.Equal(new[] { 1002 }, deals.ListNewDeals().Select(d => d.Id));
            engine.Events.UserValidationRequired -= Confirm;
        }

        [Fact]
        public void DealDetail_NotConfirmedByTheUser_IsNotLoaded()
        {
            IDetectionEngine engine = OfflineService.Start();

            // No handler answers UserValidationRequired, so the detail is refused with null rather
            // than an exception.
            Assert.Null(engine.Deals.GetDeal(1001));
        }

        [Fact]
        public void Account_ActivatesTrialThenSetsFullCredentials()
        {
            // Swaps in the starter account state, so the account starts as Starter instead of the
            // demo's full account.
            OfflineService.Store("AccountState.Starter.osl", "AccountState.osl");
            IDetectionEngine engine = OfflineService.Start();
            // The trial flag lives on the hidden config behind UserSettings and is saved before
            // Account is read.
            var hidden = (Lorsatro.SELDATRA.Configuration.IDetectionHiddenConfig)engine.UserSettings;
            hidden.TrialAccountAlreadyActivated = false;
            hidden.Save();
            IAccount account = engine.Account;
            Assert.Equal(AccountType.Starter, account.Type);

            Assert.True(account.ActivateTrialAccount());
            Assert.Equal(AccountType.Trial, account.Type);
            Assert.Equal(3, account.Trial.ImportedDealsLimit);
            // A trial allows 3 imported deals over 30 days from its start date.
            Assert.Equal(30, (account.Trial.EndDate - account.Trial.StartDate).Days);

            Assert.True(account.SetFullAccountCredentials("demo", "client", "secret"));
            Assert.Equal(AccountType.Full, account.Type);
            Assert.Equal(AccountStatus.Active, account.Status);
        }

        [Fact]
        public void Account_TrialAlreadyActivated_IsRefused()
        {
            OfflineService.Store("AccountState.Starter.osl", "AccountState.osl");
            IDetectionEngine engine = OfflineService.Start();
            var hidden = (Lorsatro.SELDATRA.Configuration.IDetectionHiddenConfig)engine.UserSettings;
            hidden.TrialAccountAlreadyActivated = true;
            hidden.Save();

            IAccount account = engine.Account;

            // A trial already used counts as an expired account.
            Assert.False(account.ActivateTrialAccount());
            Assert.Equal((long)ErrorCodes.AccountExpired, engine.GetLastError().Code);
            Assert.Equal(AccountType.Starter, account.Type);
        }

        [Fact]
        public void DIEDownload_ReportsProgressAndUnpacksTheProject()
        {
            IDetectionEngine engine = OfflineService.Start();
            // A fixed folder under temp, deleted first so that the project path and folder checks
            // only see this run's output.
            string storage = Path.Combine(Path.GetTempPath(), "seldatra-dossiers");
            if (Directory.Exists(storage))
                Directory.Delete(storage, true);
            engine.UserSettings.DefaultStorageFolder = storage;
            // Saved before DownloadDIE so that the downloader unpacks into this folder.
            engine.UserSettings.Save();
            engine.Events.UserValidationRequired += Confirm;

            IDIEDownloader downloader = engine.Deals.DownloadDIE(1001);
            long downloaded = 0;
            IDownloadCompletedEventArgs completed = null;
            using (var done = new ManualResetEventSlim())
            {
                // Keeps only the last report; DownloadedBytes is cumulative, so a package of N
                // bytes ends at N, which the size check below compares.
                downloader.Events.DownloadProgressChanged += (sender, e) => downloaded = e.DownloadedBytes;
                downloader.Events.DownloadCompleted += (sender, e) => { completed = e; done.Set(); };
                Assert.True(downloader.Start());
                // Start only begins the transfer; completion arrives on another thread, and the
                // test fails if it takes longer than 20 seconds.
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)), "download not completed");
            }
            engine.Events.UserValidationRequired -= Confirm;

            Assert.Equal(new FileInfo(Path.Combine(OfflineService.MachineFolder, "demo", "files", "die_1001.zip")).Length, downloaded);
            Assert.Equal(ExecResult.Completed, completed.Status);
            // The package die_1001.zip is unpacked into a folder named after it under the storage
            // folder, holding die_1001.xml.
            Assert.Equal(Path.Combine(storage, "die_1001", "die_1001.xml"), completed.ProjectPath);
            Assert.True(File.Exists(completed.ProjectPath));
        }

        [Fact]
        public void DIEDownload_CancelledDuringTransfer_ReportsCancelledAndUnpacksNothing()
        {
            IDetectionEngine engine = OfflineService.Start();
            string storage = Path.Combine(Path.GetTempPath(), "seldatra-dossiers");
            if (Directory.Exists(storage))
                Directory.Delete(storage, true);
            engine.UserSettings.DefaultStorageFolder = storage;
            engine.UserSettings.Save();
            engine.Events.UserValidationRequired += Confirm;

            IDIEDownloader downloader = engine.Deals.DownloadDIE(1001);
            IDownloadCompletedEventArgs completed = null;
            using (var done = new ManualResetEventSlim())
            {
                // Cancels on the first progress report, so the transfer stops partway.
                downloader.Events.DownloadProgressChanged += (sender, e) => downloader.Cancel();
                downloader.Events.DownloadCompleted += (sender, e) => { completed = e; done.Set(); };
                Assert.True(downloader.Start());
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)), "download not completed");
            }
            engine.Events.UserValidationRequired -= Confirm;

            Assert.Equal(ExecResult.Cancelled, completed.Status);
            // Gives any late unpacking half a second to show up before checking that no project
            // folder was made.
            Thread.Sleep(500);
            Assert.False(Directory.Exists(Path.Combine(storage, "die_1001")));
        }

        [Fact]
        public void DIEDownload_OfACorruptPackage_ReportsFailed()
        {
            IDetectionEngine engine = OfflineService.Start();
            // Plain text in place of the package, so it can't be unpacked as an archive.
            File.WriteAllText(Path.Combine(OfflineService.MachineFolder, "demo", "files", "die_1001.zip"), "pas une archive");
            engine.Events.UserValidationRequired += Confirm;

            IDIEDownloader downloader = engine.Deals.DownloadDIE(1001);
            IDownloadCompletedEventArgs completed = null;
            using (var done = new ManualResetEventSlim())
            {
                downloader.Events.DownloadCompleted += (sender, e) => { completed = e; done.Set(); };
                Assert.True(downloader.Start());
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)), "download not completed");
            }
            engine.Events.UserValidationRequired -= Confirm;

            Assert.Equal(ExecResult.Failed, completed.Status);
            // The failure is reported both in the completion status and as DIEDownloadError.
            Assert.Equal((long)ErrorCodes.DIEDownloadError, engine.GetLastError().Code);
        }

        [Fact]
        public void DIEDownload_OfADealWithoutDIE_DoesNotStart()
        {
            IDetectionEngine engine = OfflineService.Start();

            // Deal 1002 has no DIE, so Start returns false at once and no completion is awaited.
            Assert.False(engine.Deals.DownloadDIE(1002).Start());
            Assert.Equal((long)ErrorCodes.DIENotAvailable, engine.GetLastError().Code);
        }

        [Fact]
        public void WebSite_GivesTheServiceLinks()
        {
            IDetectionEngine engine = OfflineService.Start();
            IZalvatroWebSite site = engine.WebSite;

            Assert.Equal(Site, site.HomePageUrl);
            Assert.Equal(Site, site.AlertSubscriptionPageUrl);
            Assert.Equal(Site, site.SupportPageUrl);
            // For the deal page only the end is checked; the DCE page is checked in full.
            Assert.EndsWith("/Pages/ConsultationAffaire.aspx?id=1001", site.GetDealPageUrl(1001));
            Assert.Equal("http://btp.zalvatro.com/Pages/DCE.aspx?id=1001", site.GetDCEFilePageUrl(1001));
        }

        /// <summary>
        /// Matches the UserValidationRequired signature; leaving the password untouched and setting
        /// isValidated approves every request.
        /// </summary>
        private static void Confirm(ref string password, ref bool isValidated)
        {
            isValidated = true;
        }
    }
}
