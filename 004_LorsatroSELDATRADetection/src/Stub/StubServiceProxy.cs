/*
 * Implements the service proxy contract entirely on the local machine. Each call reads or writes
 * objects through Serializer and waits a random delay to imitate web-service latency. Account
 * state and per-deal state are stored as whole objects, so every change reloads, edits and
 * re-saves them. The list methods join the stored deal summaries with the stored deal states to
 * sort each deal into new, selected, imported, deleted or DIE-available. A DIE download copies a
 * local zip file chunk by chunk into the caller's stream, raising progress events and then one
 * completion event.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Detection.Domain;
using Lorsatro.SELDATRA.Detection.Services;
using Lorsatro.SELDATRA.Internal;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.Logging;

#endregion

namespace Lorsatro.SELDATRA.Detection.Stub
{
	/// <summary>
	/// Not visible to COM, unlike the domain classes it returns, so only .NET callers can use this
	/// proxy directly.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class StubServiceProxy : IServiceProxyV3
	{
		#region Constants

		/// <summary>
		/// BaseUrl is returned as-is by the support, home page and alert subscription links, and is
		/// the prefix of the deal detail links.
		/// </summary>
		private const string BaseUrl = "http://btp.zalvatro.com/";
		private const string DealDetailUrl = "/Pages/ConsultationAffaire.aspx?id=";
		private const string EditorPartnershipUrl = "http://vendor.example/Solutions/ZALVATRO.aspx";
		private const string NewAlertPartialUrl = "Pages/ListeAffaires.aspx?mode=new";
		private const string SubscribeUrl = "http://vendor.example/Contacts/EntreprisesBTP.aspx";

		#endregion

		/// <summary>
		/// Only the status changes to Disabled; the account type, trial data and key are kept and
		/// re-saved.
		/// </summary>
		public bool DisableAccount(string zalvatroAccount, string zalvatroUserId, string zalvatroPassword)
		{
			AccountState accountState = this.InternalGetAccountState();

			accountState.Status = AccountStatus.Disabled;
			Serializer.Serialize(accountState);

			return true;
		}

		/// <summary>
		/// Deals to load are exactly the selected deals, so the two lists always have the same
		/// content.
		/// </summary>
		public IDealSummaryCollection ListDealsToLoad(string token)
		{
			return this.ListSelectedDeals(token);
		}

		/// <summary>
		/// Only waits; no deal state is read or changed.
		/// </summary>
		public bool RemoveAlertOnModifiedDeal(string token, int dealId)
		{
			this.SimulateWSCall(300);
			return true;
		}

		/// <summary>
		/// Always succeeds after a delay of 100–199 ms, because SimulateWSCall raises 100 to 200.
		/// </summary>
		public bool TestConnection(string licenseKey, string accountyKey, string domain, string login, string password)
		{
			this.SimulateWSCall(100);
			return true;
		}

		#region Private methods

		/// <summary>
		/// Formats the deal id with the invariant culture so the file name never has group
		/// separators; for example, deal 42 maps to die_42.zip under LocalData.StubFilesPath.
		/// </summary>
		private static string GetSourceZipFilePath(int dealId)
		{
			return Path.Combine(LocalData.StubFilesPath, string.Format("die_{0}.zip", dealId.ToString(CultureInfo.InvariantCulture)));
		}

		private static Stream OpenSourceZipFile(string filePath)
		{
			try
			{
				return new FileStream(filePath, FileMode.Open);
			}
			catch (FileNotFoundException)
			{
				throw;
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Loads the whole state collection, applies the action to the deal's entry and saves the
		/// whole collection back. A deal with no entry yet gets a new DealState first, so the first
		/// Mark call on any id creates its state.
		/// </summary>
		private void ChangeDealState(int dealId, Action<DealState> action)
		{
			DealStateCollection states = this.LoadDealStates();
			DealState state = states.FirstOrDefault(ds => ds.DealId == dealId);

			if (state == null)
			{
				state = new DealState(dealId);
				states.Add(state);
			}

			action(state);
			this.SaveDealStates(states);
		}

		/// <summary>
		/// Reads the stored state and, as a side effect, demotes an expired trial to Starter and
		/// saves it, so callers see the demoted type at once.
		/// </summary>
		private AccountState GetAccountState(string domain, string userId, string pwd)
		{
			AccountState state = this.InternalGetAccountState();

			// The trial counts as expired only one full day after EndDate. For example, with
			// EndDate 30 days after activation, the demotion first happens on a call made 31 days
			// after activation.
			if ((state.Type == AccountType.Trial) && ((state.Trial.EndDate + TimeSpan.FromDays(1.0)) <= DateTime.Now))
			{
				state.Trial.Reset();

				state.Type = AccountType.Starter;
				Serializer.Serialize(state);
			}

			return state;
		}

		/// <summary>
		/// Any failure to read the stored account, such as no file yet, is treated as an account
		/// that does not exist.
		/// </summary>
		private AccountState InternalGetAccountState()
		{
			try
			{
				return Serializer.Deserialize<AccountState>(false);
			}
			catch
			{
				// Callers change this default and serialize it, which creates the stored account
				// state the first time.
				return new AccountState { Status = AccountStatus.NotCreated, Type = AccountType.Undefined };
			}
		}

		/// <summary>
		/// Missing or unreadable deal states mean that no deal has been touched yet, so every
		/// summary then counts as new.
		/// </summary>
		private DealStateCollection LoadDealStates()
		{
			try
			{
				return Serializer.Deserialize<DealStateCollection>(false);
			}
			catch
			{
				// Return empty collection if not found or invalid (by convention).
				return new DealStateCollection();
			}
		}

		/// <summary>
		/// The list methods depend on this: they throw when the summaries can't be loaded, whereas
		/// missing deal states only yield empty state.
		/// </summary>
		private DealSummaryCollection LoadDealSummaries()
		{
			// No try/catch to let the raised exception escape.
			return Serializer.Deserialize<DealSummaryCollection>();
		}

		/// <summary>
		/// Needs a stream that supports Length and Position; Cancelled carries the flag left by
		/// TransferFile.
		/// </summary>
		private void OnDownloadDIECompleted(Stream stream, bool wasCancelled)
		{
			if (this.DownloadDIECompleted != null)
			{
				this.DownloadDIECompleted(
					this,
					new DIECompletedProxyEventArgs
					{
						TotalBytes = stream.Length,
						DownloadedBytes = stream.Position,
						Cancelled = wasCancelled
					});
			}
		}

		private void SaveDealStates(DealStateCollection states)
		{
			Serializer.Serialize(states);
		}

		/// <summary>
		/// Blocks the calling thread on an event that is never signalled, so the wait always runs
		/// to its timeout.
		/// </summary>
		private void SimulateWSCall(int maxWait)
		{
			// Raises any maximum of 100 or less to 200 so the range below is never empty; for
			// example, SimulateWSCall(100) waits 100–199 ms.
			if (maxWait <= 100)
				maxWait = 200;

			using (var doStop = new ManualResetEvent(false))
			{
				// Random.Next excludes its upper bound, so SimulateWSCall(500) waits 100–499 ms.
				int waitTime = new Random().Next(100, maxWait);
				WaitHandle.WaitAll(new ManualResetEvent[] { doStop }, waitTime);
			}
		}

		/// <summary>
		/// Overwrites the key, status, type and every contact field of the stored account. The
		/// generated domain, user id and password in the activation are not stored.
		/// </summary>
		private void StoreAccountState(string accountKey, AccountActivation activation, IAccountData accountData)
		{
			AccountState state = this.InternalGetAccountState();

			state.Key = accountKey;
			state.Status = activation.AccountStatus;
			state.Type = activation.AccountType;

			state.Data.ActivityCode = accountData.ActivityCode;
			state.Data.CompanyName = accountData.CompanyName;
			state.Data.Email = accountData.Email;
			state.Data.FirstName = accountData.FirstName;
			state.Data.LastName = accountData.LastName;
			state.Data.PhoneNumber = accountData.PhoneNumber;
			state.Data.PostCode = accountData.PostCode;
			state.Data.RegistrationNumber = accountData.RegistrationNumber;

			Serializer.Serialize(state);
		}

		/// <summary>
		/// Writes the account first, then reloads it and adds the trial window, so the state is
		/// serialized twice.
		/// </summary>
		private void StoreTrialAccountState(string accountKey, AccountActivation activation, IAccountData accountData)
		{
			this.StoreAccountState(accountKey, activation, accountData);

			// The reload is needed because StoreAccountState saves its own copy and returns
			// nothing.
			AccountState state = this.InternalGetAccountState();

			state.Trial.StartDate = DateTime.Now;
			// The trial lasts 30 days from now and allows 3 imported deals; GetAccountState adds
			// one more day of grace before demotion.
			state.Trial.EndDate = state.Trial.StartDate + TimeSpan.FromDays(30);
			state.Trial.ImportedDeals = 0;
			state.Trial.ImportedDealsLimit = 3;

			Serializer.Serialize(state);
		}

		/// <summary>
		/// Copies in chunks of 32768 bytes with a delay of 100–499 ms per chunk; a 100000-byte file
		/// takes four chunks (three full, one of 1696 bytes). The cancel flag is reset at the start
		/// so a previous cancellation does not stop this transfer.
		/// </summary>
		private void TransferFile(Stream stream, Stream fileStream)
		{
			byte[] fileBuffer = new byte[32768];
			_doCancelDieDownload = false;

			int nRead;
			// The next chunk is read before the flag is tested, so after a cancel request that
			// chunk is read but not written.
			while ((nRead = fileStream.Read(fileBuffer, 0, fileBuffer.Length)) > 0 && _doCancelDieDownload == false)
			{
				this.SimulateWSCall(500);

				stream.Write(fileBuffer, 0, nRead);

				if (this.DownloadDIEProgress != null)
				{
					DIEProgressProxyEventArgs args = new DIEProgressProxyEventArgs
					{
						TotalBytes = fileStream.Length,
						DownloadedBytes = stream.Position
					};

					this.DownloadDIEProgress(this, args);

					// A handler cancels by setting Cancel on the args; the loop then stops before
					// the next write.
					if (args.Cancel)
						_doCancelDieDownload = true;
				}
			}
		}

		#endregion

		#region Proxy WS

		/// <summary>
		/// Builds the link by plain concatenation of the two constants and the deal id, with no
		/// separator added.
		/// </summary>
		public string GetLinkDealDetail(string token, int dealId)
		{
			this.SimulateWSCall(100);
			return String.Format("{0}{1}{2}", StubServiceProxy.BaseUrl, StubServiceProxy.DealDetailUrl, dealId);
		}

		public string GetLinkDIEDownload(string token, int dealId)
		{
			this.SimulateWSCall(100);
			return String.Format("{0}{1}{2}", StubServiceProxy.BaseUrl, StubServiceProxy.DealDetailUrl, dealId);
		}

		public string GetLinkSupport(string token)
		{
			this.SimulateWSCall(100);
			return StubServiceProxy.BaseUrl;
		}

		public string GetLinkHomePage(string token)
		{
			this.SimulateWSCall(100);
			return StubServiceProxy.BaseUrl;
		}

		public string GetLinkAlertSubscription(string token)
		{
			this.SimulateWSCall(100);
			return StubServiceProxy.BaseUrl;
		}

		/// <summary>
		/// Each counter runs a full list method, and five of them wait 100–299 ms each; with the
		/// proxy's own wait, one call takes about 0.6–1.8 s. NbUpdatedDeals is always 0 because
		/// ListUpdatedDeals returns an empty list.
		/// </summary>
		public DealCounters GetDealCounters(string token)
		{
			this.SimulateWSCall(300);

			return new DealCounters
			{
				NbDealsWithAvailableDIE = this.ListDealsWithAvailableDIE(token).Count,
				NbDeletedDeals = this.ListDeletedDeals(token).Count,
				NbIntegratedDeals = this.ListImportedDeals(token).Count,
				NbNewDeals = this.ListNewDeals(token).Count,
				NbSelectedDeals = this.ListSelectedDeals(token).Count,
				NbUpdatedDeals = this.ListUpdatedDeals(token).Count
			};
		}

		/// <summary>
		/// A new token on every call. GetAccountState may turn an expired trial into Starter before
		/// the status is built. A starter account may still activate its trial.
		/// </summary>
		public ConnectionStatus Connect(string licenceKey, string accountKey, string domain, string login, string password)
		{
			this.SimulateWSCall(100);

			// This call may demote an expired trial before AllowTrialActivation is computed below,
			// so a just-expired trial is offered activation again.
			AccountState state = this.GetAccountState(domain, login, password);

			return new ConnectionStatus(state)
			{
				Token = Guid.NewGuid().ToString(),
				AllowTrialActivation = state.Type == AccountType.Starter
			};
		}

		public IZalvatroMessageCollection RetrieveZalvatroMessages(string token)
		{
			this.SimulateWSCall(300);

			AccountState state = this.InternalGetAccountState();

			// Only an active Full account reads stored messages, and a failure to read them
			// escapes to the caller.
			if ((state.Status == AccountStatus.Active) && (state.Type == AccountType.Full))
			{
				return Serializer.Deserialize<ZalvatroMessageCollection>();
			}
			else
			{
				// No need to set messages on free accounts.
				return new ZalvatroMessageCollection();
			}
		}

		/// <summary>
		/// Copies every summary with this id, so the result holds none, one or several entries
		/// depending on the stored data.
		/// </summary>
		public IDealSummaryCollection SearchDealsById(string token, int id)
		{
			this.SimulateWSCall(200);

			DealSummaryCollection results = new DealSummaryCollection();
			DealSummaryCollection deals = Serializer.Deserialize<DealSummaryCollection>();
			IEnumerable<DealSummary> dealSummaries = deals.Where<DealSummary>(d => d.Id == id);

			foreach (DealSummary dealSummary in dealSummaries)
			{
				results.Add(dealSummary);
			}

			return results;
		}

		/// <summary>
		/// The longest simulated wait (100–499 ms) of the deal calls; read failures are passed to
		/// the caller.
		/// </summary>
		public IDeal GetDeal(string token, int id)
		{
			this.SimulateWSCall(500);
			return Serializer.Deserialize<Deal>(id);
		}

		public bool MarkDealAsIntegrated(string token, int dealId, bool integrated)
		{
			this.SimulateWSCall(300);
			this.ChangeDealState(dealId, ds => { ds.IsIntegrated = integrated; });
			return true;
		}

		public bool Ping()
		{
			return true;
		}

		/// <summary>
		/// The user id embeds the current time formatted with the current culture, and the password
		/// a random number, so every activation yields new credentials.
		/// </summary>
		public AccountActivation ActivateStarterAccount(string licenseKey, string accountKey, IAccountData accountData)
		{
			var activation = new AccountActivation
			{
				AccountStatus = AccountStatus.Active,
				AccountType = AccountType.Starter,
				ZalvatroDomain = "STUB.starter.domain",
				ZalvatroUserId = string.Format("STUB.starter.userid_{0}", DateTime.Now),
				ZalvatroPassword = string.Format("STUB.starter.pwd_{0}", new Random().Next())
			};

			StoreAccountState(accountKey, activation, accountData);

			return activation;
		}

		public AccountActivation ActivateTrialAccount(string licenseKey, string accountKey, IAccountData accountData)
		{
			var activation = new AccountActivation
			{
				AccountStatus = AccountStatus.Active,
				AccountType = AccountType.Trial,
				ZalvatroDomain = "STUB.trial.domain",
				ZalvatroUserId = string.Format("STUB.trial.userid_{0}", DateTime.Now),
				ZalvatroPassword = string.Format("STUB.trial.pwd_{0}", new Random().Next())
			};

			StoreTrialAccountState(accountKey, activation, accountData);

			return activation;
		}

		/// <summary>
		/// Makes the stored account Full and Active whatever the arguments are; the credentials
		/// themselves are not stored.
		/// </summary>
		public bool SetFullAccountCredentials(string licenceKey, string domain, string userId, string pwd)
		{
			AccountState state = this.InternalGetAccountState();

			state.Type = AccountType.Full;
			state.Status = AccountStatus.Active;
			Serializer.Serialize(state);

			return true;
		}

		public bool CheckFullAccountCredentials(string licenseKey, string domain, string userId, string pwd)
		{
			return true;
		}

		public bool DisableAccount(string token)
		{
			AccountState state = this.InternalGetAccountState();

			state.Status = AccountStatus.Disabled;
			Serializer.Serialize(state);

			return true;
		}

		public string GetLinkEditorPartnership(string token)
		{
			return StubServiceProxy.EditorPartnershipUrl;
		}

		public void DownloadDCEDocument(string token, int dealId, DCEFileType docType, Stream output)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The source file is closed before the completion event is raised. The deal is marked as
		/// downloaded whether or not the transfer was cancelled.
		/// </summary>
		public void DownloadDIE(string token, int dealId, Stream stream)
		{
			string sourcePath = StubServiceProxy.GetSourceZipFilePath(dealId);

			using (Stream fileStream = StubServiceProxy.OpenSourceZipFile(sourcePath))
			{
				this.TransferFile(stream, fileStream);
			}

			// Reads the output stream's Length and Position, so the stream must still be open
			// here.
			this.OnDownloadDIECompleted(stream, _doCancelDieDownload);
			this.ChangeDealState(dealId, ds => { ds.IsDIEDownloaded = true; });
		}

		/// <summary>
		/// Only the account type changes the text; the remaining import counts shown (15 for Full,
		/// 2 otherwise) are fixed numbers.
		/// </summary>
		public IDealProcess InitDealProcess(string token, ActionType actionType, int dealId)
		{
			AccountState state = this.InternalGetAccountState();

			// Mots clés :	<br> retour à la ligne
			//				<size=%d>%s</size> (%d taille en +/- par rapport taille actuelle)
			//				<b></b> met en gras
			//				<i></i> met en italique
			//				<color=0,132,105>couleur vert puiblicité</color> la numérotation est RGB en décimal

			return new DealProcess
			{
				IsValidationRequired = true,
				IsPasswordRequired = false,
				IsProcessAllowed = true,
				FormattedText = ((state.Type == AccountType.Full) ?
									String.Format("Il vous reste <b>{0}</b> import(s) d'affaires.<br><br><b><size=+2><color=0,132,105>Confirmez-vous l'import de cette affaire ?</color></size></b>", 15) :
									String.Format("Il vous reste <b>{0}</b> import(s) d'affaires gratuites.<br><br><b><size=+2><color=0,132,105>Abonnez-vous pour gérer 100% de vos affaires avec Sage e-appel d'offre.</color></size></b>", 2))
			};
		}

		public bool ValidateDealProcess(string token, string processId, string password)
		{
			return true;
		}

		public bool MarkUpdatedDealAsRead(string token, int dealId, bool read)
		{
			this.SimulateWSCall(200);
			this.ChangeDealState(dealId, ds => { ds.IsRead = read; });
			return true;
		}

		public string GetLinkDCE(string token, int dealId)
		{
			IDeal deal = this.GetDeal(token, dealId);
			return deal.OriginUrl;
		}

		public string GetLinkFullAccountActivation(string token)
		{
			return SubscribeUrl;
		}

		public IDealSummaryCollection ListTestDeals(string token)
		{
			return DealSummaryCollection.Empty;
		}

		/// <summary>
		/// A deal is deleted only when its state has IsDeleted set; it may also appear in the
		/// selected or imported lists.
		/// </summary>
		public IDealSummaryCollection ListDeletedDeals(string token)
		{
			this.SimulateWSCall(300);
			DealSummaryCollection dealSummaries = this.LoadDealSummaries();
			DealStateCollection states = this.LoadDealStates();

			DealSummaryCollection deleted = new DealSummaryCollection();

			foreach (DealSummary dealSummary in dealSummaries)
			{
				DealState state = states.FirstOrDefault(ds => ds.DealId == dealSummary.Id);

				if (state != null && state.IsDeleted == true)
				{
					deleted.Add(dealSummary);
				}
			}

			return deleted;
		}

		/// <summary>
		/// Any failure while loading the deal is logged as a warning and reported as not available
		/// instead of thrown.
		/// </summary>
		public bool IsDIEAvailable(string token, int dealId)
		{
			try
			{
				IDeal deal = this.GetDeal(token, dealId);
				return deal.DIE.Status == DIEStatus.Available;
			}
			catch (Exception ex)
			{
				Log.Default.Warning("Erreur lors de la désérialisation du deal {0} : {1} => {2}", dealId, ex.GetType().Name, ex.Message);
				return false;
			}
		}

		/// <summary>
		/// A deal is listed when it is selected or imported and its DIE has not been downloaded
		/// yet. For example, a selected deal leaves this list after DownloadDIE but stays in the
		/// selected list.
		/// </summary>
		public IDealSummaryCollection ListDealsWithAvailableDIE(string token)
		{
			this.SimulateWSCall(300);
			DealSummaryCollection dealSummaries = this.LoadDealSummaries();
			DealStateCollection states = this.LoadDealStates();

			DealSummaryCollection res = new DealSummaryCollection();

			foreach (DealSummary dealSummary in dealSummaries)
			{
				DealState dealState = states.FirstOrDefault(ds => ds.DealId == dealSummary.Id);

				if (dealState != null && (dealState.IsSelected || dealState.IsIntegrated) && !dealState.IsDIEDownloaded)
				{
					res.Add(dealSummary);
				}
			}

			return res;
		}

		public IDealSummaryCollection ListImportedDeals(string token)
		{
			this.SimulateWSCall(300);
			DealSummaryCollection dealSummaries = this.LoadDealSummaries();
			DealStateCollection states = this.LoadDealStates();

			DealSummaryCollection res = new DealSummaryCollection();

			foreach (DealSummary dealSummary in dealSummaries)
			{
				DealState state = states.FirstOrDefault(ds => ds.DealId == dealSummary.Id);

				if (state != null && state.IsIntegrated)
				{
					res.Add(dealSummary);
				}
			}

			return res;
		}

		/// <summary>
		/// A deal with no stored state counts as new, so every deal is new until a Mark call
		/// creates its state.
		/// </summary>
		public IDealSummaryCollection ListNewDeals(string token)
		{
			this.SimulateWSCall(300);
			DealSummaryCollection dealSummaries = this.LoadDealSummaries();
			DealStateCollection states = this.LoadDealStates();

			DealSummaryCollection res = new DealSummaryCollection();

			foreach (DealSummary dealSummary in dealSummaries)
			{
				bool found = true;
				DealState state = states.FirstOrDefault(ds => ds.DealId == dealSummary.Id);

				if (state != null)
				{
					// A state whose flags were all set back to false counts as new again.
					found = ((state.IsSelected == false) && (state.IsIntegrated == false) && (state.IsDeleted == false));
				}

				if (found == true)
				{
					res.Add(dealSummary);
				}
			}

			return res;
		}

		/// <summary>
		/// Selected and imported are exclusive here: marking a selected deal as integrated moves it
		/// to the imported list.
		/// </summary>
		public IDealSummaryCollection ListSelectedDeals(string token)
		{
			this.SimulateWSCall(300);
			DealSummaryCollection dealSummaries = this.LoadDealSummaries();
			DealStateCollection states = this.LoadDealStates();

			DealSummaryCollection res = new DealSummaryCollection();

			foreach (DealSummary dealSummary in dealSummaries)
			{
				DealState state = states.FirstOrDefault(ds => ds.DealId == dealSummary.Id);

				// Si pas encore importé, on ne peut pas le metter dans la Liste
				if (state != null && state.IsSelected && !state.IsIntegrated)
				{
					res.Add(dealSummary);
				}
			}

			return res;
		}

		public IDealSummaryCollection ListUpdatedDeals(string token)
		{
			return new DealSummaryCollection();
		}

		/// <summary>
		/// Returns null when no stored summary has this id.
		/// </summary>
		public IDealSummary GetDealSummary(string token, int dealId)
		{
			this.SimulateWSCall(200);
			DealSummaryCollection deals = Serializer.Deserialize<DealSummaryCollection>();

			return deals.FirstOrDefault<DealSummary>(d => d.Id == dealId);
		}

		public bool MarkDealAsDeleted(string token, int dealId, bool deleted)
		{
			this.SimulateWSCall(200);
			this.ChangeDealState(dealId, ds => { ds.IsDeleted = deleted; });
			return true;
		}

		public bool MarkDealAsSelected(string token, int dealId, bool selected)
		{
			this.ChangeDealState(dealId, ds => { ds.IsSelected = selected; });
			return true;
		}

		/// <summary>
		/// The three counts in the stored alert are always replaced by live counts from the list
		/// methods, and NbUpdatedDeals is always 0.
		/// </summary>
		public IZalvatroAlert RetrieveZalvatroAlert(string token, bool formatText)
		{
			ZalvatroAlert alert = Serializer.Deserialize<ZalvatroAlert>();

			alert.NbNewDeals = this.ListNewDeals(token).Count;
			alert.NbUpdatedDeals = this.ListUpdatedDeals(token).Count;
			alert.NbAvailableDIE = this.ListDealsWithAvailableDIE(token).Count;

			return alert;
		}

		/// <summary>
		/// Reports every licence key as invalid.
		/// </summary>
		public bool IsLicenceValid(string licenceKey)
		{
			return false;
		}

		#endregion

		#region Download DIE

		/// <summary>
		/// Raised once per DownloadDIE call after the copy ends, with Cancelled set when a progress
		/// handler asked to stop.
		/// </summary>
		public event DIECompletedProxyEventHandler DownloadDIECompleted;
		public event DIEProgressProxyEventHandler DownloadDIEProgress;

		/// <summary>
		/// Shared between TransferFile, which resets and sets it, and DownloadDIE, which passes it
		/// to the completion event; it belongs to the instance, so overlapping downloads on one
		/// proxy share it.
		/// </summary>
		private bool _doCancelDieDownload = false;

		#endregion
	}
}
