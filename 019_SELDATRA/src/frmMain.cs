/*
 * A single-instance tray application that runs under fr-FR culture, keeps its main window hidden
 * and shows a notification-area icon with a context menu. At load a BackgroundWorker calls
 * Connect. Connect tests the connection, then fetches messages, new deals and updated deals in
 * that order, and feeds each result to the same handlers that the detection engine's alert events
 * call. Those handlers update the menu captions, the stored counts, the menu items' Tag URLs and
 * the tray icon, then pass the display on to a NewAlertDisplayManager. Engine errors switch the
 * tray icon to a problem icon and raise an error alert. Closing the window only hides it unless
 * the static IsClosing flag has been set.
 */
namespace SELDATRA
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Diagnostics;
	using System.Windows.Forms;
	using System.Threading;
	using System.Globalization;
	using DevExpress.XtraEditors;

	using Lorsatro.SELDATRA;
	using Lorsatro.SELDATRA.Api;
	using Lorsatro.SELDATRA.API.Detection;
	using IDetectionUserConfig = Lorsatro.SELDATRA.API.Detection.IDetectionUserConfig;
	using AlertType = Lorsatro.SELDATRA.Alert.Detection.Services.AlertType;
	using IResultEventArgs = Lorsatro.SELDATRA.Alert.Api.Detection.Services.Args.IResultEventArgs;
	using Lorsatro.SELDATRA.Alert.Api;
	using Lorsatro.SELDATRA.Alert.Detection.Services;
	using Lorsatro.SELDATRA.Alert.Api.Detection.Services.Args;
	using Lorsatro.SELDATRA.UI.Utils;
	using Lorsatro.SELDATRA.Detection;

	using Microsoft.Win32;
	using SELDATRA.Managers;
	using SELDATRA.Properties;

	public class frmMain : XtraForm
	{
		protected const string RelativePath = @"Lorsatro\SELDATRA";
		/// <summary>
		/// Name of the mutex Main creates; a second process finds it already existing, gets
		/// createdNew false and returns without showing anything.
		/// </summary>
		public const string MutexName = "ZALVATRO_SELDATRA";

		/// <summary>
		/// Windows message sent when the user session is ending; WndProc handles it so the form
		/// really closes.
		/// </summary>
		private const int WM_QUERYENDSESSION = 0x0011;

		/// <summary>
		/// Assigned once in Main before Application.Run; it is the one form instance of the
		/// process.
		/// </summary>
		public static frmMain CurrentForm;

		private IContainer components;
		private PictureBox pictureBox1;
		private SimpleButton simpleButton1;
		private SimpleButton simpleButton2;
		private SimpleButton simpleButton3;
		private LabelControl labelControl1;
		private LabelControl labelControl2;
		private SimpleButton simpleButton4;
		private SimpleButton simpleButton5;

		/// <summary>
		/// Runs Connect off the UI thread at load; its completion handler offers a retry when
		/// Connect returned false.
		/// </summary>
		private readonly BackgroundWorker _initCalls = new BackgroundWorker();
		/// <summary>
		/// Opened writable, because the constructor writes the SPIGAOCONNECT autostart value here.
		/// </summary>
		private readonly RegistryKey _rkApp = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
		/// <summary>
		/// Null when the SELDATRA key does not yet exist under HKCU; the constructor treats that
		/// null as the first-launch marker.
		/// </summary>
		private readonly RegistryKey _rkFirstLaunch = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Lorsatro\SELDATRA\", true);
		private readonly DetectionEngine _detectionEngine;
		private readonly MenuItem _menuCheckNew;
		private readonly MenuItem _menuCheckUpdate;
		private readonly NewAlertDisplayManager _newAlertDisplay;
		private readonly Lorsatro.SELDATRA.API.ZalvatroLoader _zalvatroLoader;
		private readonly NotifyIcon _trayIcon;
		private readonly ContextMenu _trayMenu;
		private string _helpPage;
		private string _homePage;
		/// <summary>
		/// Last counts stored by the new-deal and updated-deal handlers; Count returns their sum.
		/// </summary>
		private int _newCount;
		private int _updatedCount;

		/// <summary>
		/// These delegate signatures let Invoke and BeginInvoke marshal the Show methods onto the
		/// UI thread.
		/// </summary>
		public delegate void ShowDelegate(string caption, string message, string url);
		public delegate void ShowErrorDelegate(string caption, Exception ex);

		public delegate void ShowNewDelegate(int count, string url, EnumUpdateType type);

		public delegate void ShowZalvatroDelegate(string message);

		/// <summary>
		/// Attached in Main; with CatchException mode, unhandled UI-thread exceptions arrive here
		/// and are shown as an error alert instead of ending the process.
		/// </summary>
		private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			this.ShowErrorAlert("Erreur non gérée", e.Exception);
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				// IsClosing is set first so OnFormClosing lets both Close and Application.Exit
				// proceed.
				case WM_QUERYENDSESSION:
					IsClosing = true;
					this.Close();
					Application.Exit();
					break;
			}

			// Every message, including the session-end query, still goes to the base handler.
			base.WndProc(ref m);
		}

		public int Count
		{
			// Any non-zero value is ignored. Zero resets the icon and both captions only when both
			// counts are already zero, so callers clear the fields first. With _newCount 3 and
			// _updatedCount 0, setting Count to 0 leaves the caption at 3.
			set
			{
				if (value != 0)
					return ;

				if (this._newCount == 0 && this._updatedCount == 0)
				{
					this._newCount = 0;
					this._updatedCount = 0;
					this._trayIcon.Icon = IconManager.GetIcon();
					this._menuCheckNew.Text = string.Format("Nouvelles Affaires               ({0})", 0);
					this._menuCheckUpdate.Text = string.Format("Affaires Modifiées               ({0})", 0);
				}
			}
			get { return _newCount + _updatedCount; }
		}

		public NotifyIcon TrayIcon
		{
			get { return this._trayIcon; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The tray icon is not in components, so it is disposed here; otherwise it can
				// linger in the notification area after exit.
				this._trayIcon.Dispose();
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.pictureBox1 = new PictureBox();
			this.simpleButton1 = new SimpleButton();
			this.simpleButton2 = new SimpleButton();
			this.simpleButton3 = new SimpleButton();
			this.labelControl1 = new LabelControl();
			this.labelControl2 = new LabelControl();
			this.simpleButton4 = new SimpleButton();
			this.simpleButton5 = new SimpleButton();
			((ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = Color.White;
			this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBox1.Cursor = Cursors.Hand;
			this.pictureBox1.Image = Resources.Logo_ZALVATRO_LPR;
			this.pictureBox1.Location = new Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(467, 109);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new EventHandler(this.OnNavigateToWebSite);
			// 
			// simpleButton1
			// 
			this.simpleButton1.Location = new Point(138, 164);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new Size(213, 31);
			this.simpleButton1.TabIndex = 9;
			this.simpleButton1.Text = "Importer un dossier d'appel d'offres";
			this.simpleButton1.Click += new EventHandler(this.OnImport);
			// 
			// simpleButton2
			// 
			this.simpleButton2.Location = new Point(138, 201);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new Size(213, 31);
			this.simpleButton2.TabIndex = 10;
			this.simpleButton2.Text = "Exporter un dossier d'appel d'offres";
			this.simpleButton2.Click += new EventHandler(this.OnExport);
			// 
			// simpleButton3
			// 
			this.simpleButton3.Location = new Point(138, 238);
			this.simpleButton3.Name = "simpleButton3";
			this.simpleButton3.Size = new Size(213, 31);
			this.simpleButton3.TabIndex = 11;
			this.simpleButton3.Text = "Afficher le Bordereau de prix";
			this.simpleButton3.Click += new EventHandler(this.OnBPX);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			this.labelControl1.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.labelControl1.LineVisible = true;
			this.labelControl1.Location = new Point(12, 137);
			this.labelControl1.Margin = new Padding(3, 3, 3, 11);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new Size(467, 13);
			this.labelControl1.TabIndex = 12;
			this.labelControl1.Text = "Actions disponibles";
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			this.labelControl2.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.labelControl2.LineVisible = true;
			this.labelControl2.Location = new Point(12, 287);
			this.labelControl2.Margin = new Padding(3, 15, 3, 11);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new Size(467, 13);
			this.labelControl2.TabIndex = 12;
			this.labelControl2.Text = "Paramétrage de l'application";
			// 
			// simpleButton4
			// 
			this.simpleButton4.Location = new Point(138, 314);
			this.simpleButton4.Name = "simpleButton4";
			this.simpleButton4.Size = new Size(213, 31);
			this.simpleButton4.TabIndex = 13;
			this.simpleButton4.Text = "Paramètres de l'application";
			this.simpleButton4.Click += new EventHandler(this.OnParamApplication);
			// 
			// simpleButton5
			// 
			this.simpleButton5.Location = new Point(138, 351);
			this.simpleButton5.Name = "simpleButton5";
			this.simpleButton5.Size = new Size(213, 31);
			this.simpleButton5.TabIndex = 13;
			this.simpleButton5.Text = "Paramètres utilisateur";
			this.simpleButton5.Click += new EventHandler(this.OnParamUser);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(491, 400);
			this.Controls.Add(this.simpleButton5);
			this.Controls.Add(this.simpleButton4);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.simpleButton3);
			this.Controls.Add(this.simpleButton2);
			this.Controls.Add(this.simpleButton1);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmMain";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Connecteur ZALVATRO";
			this.Load += new EventHandler(this.frmMain_Load);
			this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
			((ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Entry point: only the first process to create the mutex sets the layout and fr-FR
		/// culture and runs the form.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			bool createdNew;
			// The using holds the mutex until Application.Run returns, which keeps later launches
			// out for the whole run.
			using (var mutex = new Mutex(true, MutexName, out createdNew))
			{
				if (createdNew)
				{
					LayoutManager.SetLayout();

					//FIX: temp fix for weird bug issue (weird double float format issue)
					Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
					Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");

					// Sends UI-thread exceptions to the ThreadException handler; that handler is
					// an instance method, so it is attached once CurrentForm exists.
					Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

					CurrentForm = new frmMain();

					Application.ThreadException += CurrentForm.Application_ThreadException;
					
					Application.Run(CurrentForm);
				}
			}
		}

		/// <summary>
		/// Static flag read by OnFormClosing; while it is false, a close is cancelled and the form
		/// is only hidden.
		/// </summary>
		private static bool IsClosing;

		public frmMain()
		{
			InitializeComponent();

			// Registers autostart only on the very first launch: no Run entry yet and no SELDATRA key
			// under HKCU.
			if (this._rkApp.GetValue("SPIGAOCONNECT") == null && this._rkFirstLaunch == null)
			{
				// CreateSubKey creates the key or opens it; once the key exists, later starts skip
				// this block because _rkFirstLaunch is no longer null.
				var createSubKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Lorsatro\SELDATRA\");
				if (createSubKey != null)
				{
					createSubKey.SetValue("Launched", true);
				}
				// Stores the current executable path in the Run key, so Windows starts the program
				// at user logon.
				this._rkApp.SetValue("SPIGAOCONNECT", Application.ExecutablePath);
			}

			this.Name = "frmMain";

			this._zalvatroLoader = new Lorsatro.SELDATRA.API.ZalvatroLoader();
			this._zalvatroLoader.Unlock(Licensing.EditorName, Licensing.SoftwareName, Licensing.LicenseKey);
			// Unlock must come before Detection is read. The as-cast gives null for any other
			// engine type, and the event wiring below needs a DetectionEngine.
			this._detectionEngine = _zalvatroLoader.Detection as DetectionEngine;

			// The check mark means the widget is hidden, so it starts as the inverse of
			// DisplayAlerts.
			var menuItem4 = new MenuItem
			{
				Text = "Widget alerte masqué",
				Checked = !UserSettings.DisplayAlerts
			};
			this._menuCheckNew = new MenuItem
			{
				Text = "Nouvelles affaires             (0)",
			};
			this._menuCheckUpdate = new MenuItem
			{
				Text = "Affaires modifiées              (0)",
			};
			menuItem4.Click += menuCheck_Click;
			// Both count items share one handler, which opens the URL that an alert handler has
			// stored in the item's Tag.
			this._menuCheckNew.Click += OnNavigateToDeals;
			this._menuCheckUpdate.Click += OnNavigateToDeals;

			this._trayMenu = new ContextMenu();
			this._trayMenu.MenuItems.Add(this._menuCheckNew);
			this._trayMenu.MenuItems.Add(this._menuCheckUpdate);
			this._trayMenu.MenuItems.Add(menuItem4);
			this._trayMenu.MenuItems.Add("-");			
			this._trayMenu.MenuItems.Add("Importer un dossier d’appel d’offres", OnImport);
			this._trayMenu.MenuItems.Add("Exporter un dossier d’appel d’offres", OnExport);
			this._trayMenu.MenuItems.Add("-");			
			this._trayMenu.MenuItems.Add("Paramètres", OnParams);
			this._trayMenu.MenuItems.Add("A propos de ZALVATRO Connect", OnAbout);
			this._trayMenu.MenuItems.Add("https://portal.example", OnNavigateToWebSite);
			this._trayMenu.MenuItems.Add("Quitter", OnExit);

			// The icon is visible from construction, since the form itself stays hidden.
			this._trayIcon = new NotifyIcon
			{
				Text = "ZALVATRO Connect",
				Icon = new Icon(Resources.icon_white, 40, 40),
                ContextMenu = this._trayMenu,
				Visible = true
			};

			this._trayIcon.DoubleClick += _trayIcon_DoubleClick;
			this._trayMenu.Popup += _trayMenu_Popup;

			this._initCalls.DoWork += _initCalls_DoWork;
			this._initCalls.RunWorkerCompleted += _initCalls_RunWorkerCompleted;

			this._detectionEngine = (_zalvatroLoader.Detection as DetectionEngine);
			// RefreshAlerts leads to a full Connect. The direct alert events below call the same
			// handlers that Connect calls, so both paths update the menus and icon the same way.
			this._detectionEngine.RefreshAlerts += _detectionEngine_RefreshAlerts;
			((DetectionAlerts)this._detectionEngine.Alerts).OnDirectNewDeal += Alerts_OnNewDeals;
			((DetectionAlerts)this._detectionEngine.Alerts).OnDirectUpdatedDeals += Alerts_OnUpdatedDeals;
			((DetectionAlerts)this._detectionEngine.Alerts).OnDirectZalvatroMessages += Alerts_OnZalvatroMessages;
			((DetectionAlerts)this._detectionEngine.Alerts).OnDirectUpdateAvailable += Alerts_OnDirectUpdateAvailable;
			((DetectionAlerts)this._detectionEngine.Alerts).OnDirectError += Alerts_OnDirectError;

			// affichage des alerts dans un widget greffé à l'interface de l'écran
			this._newAlertDisplay = new NewAlertDisplayManager(this._detectionEngine)
				{
					IsPinned = UserSettings.DisplayAlerts
				};
		}

		/// <summary>
		/// Read from the engine on each access; the constructor, RefreshAlerts and menuCheck_Click
		/// read or write DisplayAlerts through it.
		/// </summary>
		private IDetectionUserConfig UserSettings
		{
			get { return this._detectionEngine.UserSettings; }
		}

		public void ShowAlert(string message)
		{
			this._newAlertDisplay.DisplayZalvatroAlert(message);
		}

		public void ShowErrorAlert(string caption, Exception ex)
		{
			this._newAlertDisplay.DisplayErrorAlert(caption, ex);
		}

		/// <summary>
		/// DisplayCountNewAlert gets true for new deals and false for updated ones; any other enum
		/// value shows nothing.
		/// </summary>
		public void ShowNewAlert(int count, string url, EnumUpdateType type)
		{
			switch (type)
			{
				case EnumUpdateType.New:
					this._newAlertDisplay.DisplayCountNewAlert(count, url, true);
					break;

				case EnumUpdateType.Update:
					this._newAlertDisplay.DisplayCountNewAlert(count, url, false);
					break;
			}
		}

		/// <summary>
		/// Only message is passed on; the update-available handler sends null for all three
		/// arguments.
		/// </summary>
		public void ShowUpdateAlert(string caption, string message, string url)
		{
			this._newAlertDisplay.DisplayUpdateAlert(message);
		}

		/// <summary>
		/// Hides the form and its taskbar button before base.OnLoad raises Load, whose handler
		/// starts the background connection. HandleError then reports any error the engine already
		/// holds.
		/// </summary>
		protected override void OnLoad(EventArgs eventArgs)
		{
			this.Icon = new Icon(Resources.icon_white, 40, 40);

			this.Visible = false;
			this.ShowInTaskbar = false;

			base.OnLoad(eventArgs);

			HandleError("Intialisation");
		}

		/// <summary>
		/// A null e means there is nothing to report; otherwise e is expected to be
		/// IResultEventArgs with the Exception in Result.
		/// </summary>
		private void Alerts_OnDirectError(object sender, EventArgs e)
		{
			if (e != null)	// Erreur
			{
				this.HandleAlertError("Alertes", (Exception)((IResultEventArgs)e).Result);
			}
		}

		private void Alerts_OnDirectUpdateAvailable(object sender, EventArgs e)
		{
			if (e != null) // Mise a jour disponible
			{
				// BeginInvoke returns at once, so the engine's event thread does not wait for the
				// widget.
				this.BeginInvoke(new ShowDelegate(this.ShowUpdateAlert), new object[] { null, null, null });
            }
		}

		/// <summary>
		/// Called by the engine event and by Connect. It records the count and URL on the first
		/// menu item, sets the tray icon from the count, then waits on Invoke while the widget
		/// shows the count.
		/// </summary>
		private void Alerts_OnNewDeals(object sender, EventArgs e)
		{
			if (e != null)	// Nouvelles affaires
			{
				this._newCount = 0;
				var args = (e as ResultEventArgs);
				var result = (ISearchResult)args.Result;
				this._menuCheckNew.Text = string.Format("Nouvelles Affaires               ({0})", result.Count);

				// OnNavigateToDeals later checks and opens this URL.
				this._menuCheckNew.Tag = result.Url;

				this._newCount = result.Count;
				// The icon reflects only this result. Connect runs updated deals after new deals,
				// so with 3 new and 0 updated deals the icon ends up built from 0.
				this._trayIcon.Icon = IconManager.GetIcon(result.Count);
				this.Invoke(new ShowNewDelegate(this.ShowNewAlert), result.Count, result.Url, EnumUpdateType.New);
			}
		}

		private void Alerts_OnZalvatroMessages(object sender, EventArgs e)
		{
			if (e != null)	// Message Zalvatro
			{
				var args = (e as ResultEventArgs);
				var messages = (IZalvatroMessageCollection)args.Result;

				// Each message gets its own blocking Invoke, so messages are shown one after
				// another in collection order.
				foreach (IZalvatroMessage message in messages)
				{
					this.Invoke(new ShowZalvatroDelegate(this.ShowAlert), message.Content);
				}
			}
		}

		/// <summary>
		/// Same steps as Alerts_OnNewDeals for modified deals, using _updatedCount, the second menu
		/// item and EnumUpdateType.Update.
		/// </summary>
		private void Alerts_OnUpdatedDeals(object sender, EventArgs e)
		{
			if (e != null)	// Affaires modifiées
			{
				this._updatedCount = 0;
				var args = (e as ResultEventArgs);
				var result = (ISearchResult)args.Result;
				this._menuCheckUpdate.Text = string.Format("Affaires Modifiées               ({0})", result.Count);
				this._menuCheckUpdate.Tag = result.Url;
				this._updatedCount = result.Count;
				this._trayIcon.Icon = IconManager.GetIcon(result.Count);
				this.Invoke(new ShowNewDelegate(this.ShowNewAlert), result.Count, result.Url, EnumUpdateType.Update);
			}
		}

		private bool Connect()
		{
			// At load this runs on the worker thread. After each fetch, HandleError shows any
			// error and skips only that step's handler; the later steps still run.
			var success = this._detectionEngine.TestConnection();
			if (success)
			{
				// les messages d'abord
				var messages = ((IDetectionEngine)this._detectionEngine).ListZalvatroMessages();
				if (!this.HandleError("Messages ZALVATRO"))
				{
					this.Alerts_OnZalvatroMessages(this, new ResultEventArgs(messages, AlertType.ZalvatroMessage));
				}

				// puis les notifications nouvelles affaires
				var search0 = this._detectionEngine.SearchNewDeals();
				if (!this.HandleError("Nouvelles affaires"))
				{
					this.Alerts_OnNewDeals(this, new ResultEventArgs(search0, AlertType.NewDeals));
				}

				// enfin les affaires modifiees
				var search1 = this._detectionEngine.SearchUpdatedDeals();
				if (!this.HandleError("Affaires modifiées"))
				{
					this.Alerts_OnUpdatedDeals(this, new ResultEventArgs(search1, AlertType.UpdatedDeals));
				}
			}
			else
			{
				this.HandleError("Test connectivité");
			}

			// Only the connection test decides the result; errors in later steps were already
			// reported and do not make it false.
			return (success);
		}

		/// <summary>
		/// Returns true when an exception is given, after setting the problem icon and queueing the
		/// error alert; null means no error.
		/// </summary>
		private bool HandleAlertError(string operation, Exception ex)
		{
			if (ex != null)
			{
				this._trayIcon.Icon = IconManager.GetProblemIcon();
				this.BeginInvoke(new ShowErrorDelegate(ShowErrorAlert), operation, ex);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads the engine's last error. When it is non-null, its Message is wrapped in a new
		/// Exception for the alert and the method returns true, which Connect uses to skip that
		/// step's handler.
		/// </summary>
		private bool HandleError(string operation)
		{
			var error = this._detectionEngine.GetLastError();
			if (error != null)
			{
				this._trayIcon.Icon = IconManager.GetProblemIcon();
				this.BeginInvoke(new ShowErrorDelegate(ShowErrorAlert), operation, new Exception(error.Message));
				return true;
			}
			return false;
		}

		private void OnAbout(object sender, EventArgs eventArgs)
		{
			this._zalvatroLoader.ShowAbout();
		}

		/// <summary>
		/// Opens the BPX form modally on the processing settings' default storage folder; the using
		/// disposes it when the dialog closes.
		/// </summary>
		private void OnBPX(object sender, EventArgs eventArgs)
		{
			// nouveau methode pour ouvrir le BPX
			var filesPath = this._zalvatroLoader.Processing.UserSettings.DefaultStorageFolder;
			using (var frmBpx = new frmBPX(filesPath))
			{
				frmBpx.ShowDialog(this);			
			}
		}

		private void OnExit(object sender, EventArgs eventArgs)
		{
			// Must be set before Application.Exit; otherwise OnFormClosing would cancel the close.
			IsClosing = true;
			Application.Exit();
		}

		private void OnExport(object sender, EventArgs eventArgs)
		{
			this._zalvatroLoader.Processing.UI.ShowExportWizard(null, null);
		}

		/// <summary>
		/// Closing from the title bar hides the form back to the tray; only OnExit and a session end
		/// set IsClosing and let it close.
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			if (!IsClosing)
			{
				e.Cancel = true;
			}

			this.Visible = false;
			this.ShowInTaskbar = false;
		}

		private void OnImport(object sender, EventArgs eventArgs)
		{
			this._zalvatroLoader.Processing.UI.ShowImportWizard(null, true);
		}

		/// <summary>
		/// Clears both counts first, so setting Count to 0 passes its both-zero check and resets
		/// the icon and captions, even when no usable URL follows.
		/// </summary>
		private void OnNavigateToDeals(object sender, EventArgs eventArgs)
		{
			this._newCount = 0;
			this._updatedCount = 0;
			this.Count = 0;

			#region validation

			// Tag stays null until an alert handler stores a URL; values that are not http or
			// https are ignored.
			if (((MenuItem)sender).Tag == null)
				return;

			if (!IsWebUrl(((MenuItem)sender).Tag.ToString()))
				return;

			#endregion

			Lorsatro.SELDATRA.Infrastructure.Utilities.NavigateToUrl(((MenuItem)sender).Tag.ToString());
		}

		private void OnNavigateToWebSite(object sender, EventArgs e)
		{
			// Read from the engine on each click; an empty or non-web URL does nothing.
			this._homePage = this._detectionEngine.WebSite.HomePageUrl;

			#region validation

			if (string.IsNullOrEmpty(_homePage))
				return;

			if (!IsWebUrl(_homePage))
				return;

			#endregion

			Lorsatro.SELDATRA.Infrastructure.Utilities.NavigateToUrl(_homePage);
		}

		private static bool IsWebUrl(string url)
		{
			Uri uri;
			return Uri.TryCreate(url, UriKind.Absolute, out uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
		}

		/// <summary>
		/// Reached by a tray double-click; undoes the hiding done by OnLoad and OnFormClosing.
		/// </summary>
		private void OnOpen(object sender, EventArgs eventArgs)
		{
			this.Visible = true;
			this.ShowInTaskbar = true;
			this.Focus();
		}

		private void OnParamApplication(object sender, EventArgs eventArgs)
		{
			this._zalvatroLoader.Processing.UI.ShowGlobalSettings();
		}

		private void OnParamUser(object sender, EventArgs eventArgs)
		{
			this._zalvatroLoader.Processing.UI.ShowUserSettings();
		}

		private void OnParams(object sender, EventArgs eventArgs)
		{
			var helpPage = this._detectionEngine.WebSite.AlertSubscriptionPageUrl;

			// Modal preferences dialog built from the engine's user settings and its
			// alert-subscription page URL.
			var frm = new frmPreferences(this.UserSettings, helpPage);
			frm.ShowDialog();
		}

		private void _detectionEngine_RefreshAlerts(object sender, EventArgs e)
		{
			// Sets false before the saved value, so a true setting is assigned after a false one
			// rather than left unchanged.
			this._newAlertDisplay.IsPinned = false;
			this._newAlertDisplay.IsPinned = UserSettings.DisplayAlerts;

			// Resets the tray only if both counts are already zero; see the Count setter.
			this.Count = 0;

			Connect();
		}

		private void _initCalls_DoWork(object sender, DoWorkEventArgs e)
		{
			var result = Connect();
			// Connect's bool becomes e.Result for the completion handler.
			e.Result = result;
		}

		private void _initCalls_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			var result = (bool)e.Result;

			if (!result)
			{
				// Yes restarts the worker through frmMain_Load; RunWorkerAsync would throw while
				// the worker is busy, and the worker is no longer busy by the time this completion
				// handler runs.
				var action = XtraMessageBox.Show(this, "La connexion à échoué, ressayer?", "Erreur de connexion", MessageBoxButtons.YesNo, MessageBoxIcon.Error);

				switch (action)
				{
					case DialogResult.Yes:
						frmMain_Load(sender, e);
						break;

					case DialogResult.No:
						break;
				}
			}
		}

		private void _trayIcon_DoubleClick(object sender, EventArgs e)
		{
			this.OnOpen(sender, e);
		}

		private void _trayMenu_Popup(object sender, EventArgs e)
		{
		}

		private void frmMain_Load(object sender, EventArgs e)
		{
			// Each call starts one background Connect, both at load and on a retry.
			this._initCalls.RunWorkerAsync();
		}

		/// <summary>
		/// The check mark means the widget is hidden, so IsPinned and DisplayAlerts take its
		/// inverse. The setting is saved, and turning alerts back on runs Connect to show current
		/// alerts; unchecking runs no fetch.
		/// </summary>
		private void menuCheck_Click(object sender, EventArgs e)
		{
			((MenuItem) sender).Checked = !(((MenuItem) sender).Checked);
			this._newAlertDisplay.IsPinned = !(((MenuItem) sender).Checked);
			UserSettings.DisplayAlerts = !(((MenuItem) sender).Checked);
			UserSettings.Save();

			if (UserSettings.DisplayAlerts)
			{
				this.Connect();
			}
		}
	}
}
