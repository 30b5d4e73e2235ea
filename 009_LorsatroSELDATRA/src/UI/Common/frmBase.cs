using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Configuration;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.SELDATRA.UI.DX;
using Lorsatro.SELDATRA.UI.Utils;
using Lorsatro.Logging;
using Lorsatro.UI;
using Res = Lorsatro.SELDATRA.UI.Properties.Resources;

namespace Lorsatro.SELDATRA.UI.Common
{
	/// <summary>
	/// Base form class (here are the ones that handle SELDATRA).
	/// </summary>
	public partial class frmBase : XtraForm
	{
		/// <summary>
		/// Key for saving window state; it is not localized. When null or empty, the state is
		/// neither loaded nor saved.
		/// </summary>
		private readonly string _formId;
		private bool _formStateHasChanged;
		private bool _isWaiting;
		private PanelControl _notificationPanel;
		private Cursor _oldCursor;
		private bool _showNotificationBar;


		/// <summary>
		/// Initializes the <see cref="frmBase"/> class. Setup DX environment and custom skins.
		/// </summary>
		static frmBase()
		{
			// Skips skin and licence setup when the form is hosted by the devenv process, the
			// Visual Studio designer.
			var processName = Process.GetCurrentProcess().ProcessName;
			if (processName.Equals("devenv", StringComparison.InvariantCultureIgnoreCase))
			{
				return;
			}

			DXHelper.SetupSkin();
		}


		protected frmBase()
		{
			InitializeComponent();

			if (DesignMode)
			{
				return;
			}

			// No handle exists yet, so this only records the flag. OnLoad builds the bar.
			ShowNotificationBar = true;
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="frmBase"/> class.
		/// </summary>
		/// <param name="formId">this is not supposed to be localized coz it is used for saving setting state.</param>
		protected frmBase(string formId) : this()
		{
			_formId = formId;
		}
		

		/// <summary>
		/// Gets the form title. This is used only if form does not have any standard Title
		/// </summary>
		/// <value>The form title.</value>
		protected virtual string FormTitle
		{
			get
			{
				return string.Empty;
			}
		}

		
		/// <summary>
		/// Gets or sets a value indicating whether to show notification bar or not.
		/// </summary>
		/// <value>
		/// <c>true</c> to show; otherwise, <c>false</c>.
		/// </value>
		protected bool ShowNotificationBar
		{
			get
			{
				return _showNotificationBar;
			}

			set
			{
				_showNotificationBar = value;
				// Before the handle exists, only the flag is stored, and OnLoad builds or skips
				// the bar from it.
				if (IsHandleCreated)
				{
					if (_showNotificationBar)
					{
						InitNotificationBar();
						return;
					}

					RemoveNotificationBar();
				}
			}
		}
		

		/// <summary>
		/// Set or reset the wait mode. Starting the wait again while already waiting has no side-effect.
		/// </summary>
		/// <param name="waiting">if set to <c>true</c> [waiting].</param>
		public void Wait(bool waiting)
		{
			InternalWait(waiting, null);
		}


		/// <summary>
		/// Start the wait with a custom message.
		/// </summary>
		/// <param name="waitMsg">The wait MSG.</param>
		protected internal void StartWaiting(string waitMsg)
		{
			InternalWait(true, waitMsg);
		}


		/// <summary>
		/// Starts a standard waiting form.
		/// </summary>
		protected internal void StartWaiting()
		{
			StartWaiting((string) null);
		}


		/// <summary>
		/// Stops the waiting form.
		/// </summary>
		protected internal void StopWaiting()
		{
			InternalWait(false, null);
		}


		/// <summary>
		/// Gets the form id. This allows register window state. Each distinct window (in sense of state and settings) should override this, returning an identifier unique over all forms of the application.
		/// </summary>
		/// <returns></returns>
		protected virtual string GetFormIdentifier()
		{
			return _formId;
		}


		/// <summary>
		/// Forms that are standard are forms that contains always standard Text property. Non standard forms
		/// always have same title ("symbolic" name) applied, followed by their FormTitle if any.
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if [is form standard]; otherwise, <c>false</c>.
		/// </returns>
		protected virtual bool IsFormStandard()
		{
			// Empty Text makes the form non-standard, so InitFormCaption gives it the prefix plus
			// FormTitle.
			return !string.IsNullOrEmpty(Text);
		}
		
		
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			// State is written only if a move or resize was seen after construction.
			if (_formStateHasChanged)
			{
				SaveFormState();
			}
		}


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (DesignMode)
			{
				return;
			}

			// Must come before InitNotificationBar. The saved height excludes the bar, and the bar
			// then adds its own height. For example, saved 400 plus a bar of 31 shows 431, and the
			// form saves 400 again.
			LoadFormState();
			InitFormCaption();
			
			// notification bar has to be created by definitive sequence: FormLoad event then handle created for the client size to be computed correctly on the
			// sizing-form methods
			InitNotificationBar();
		}


		/// <summary>
		/// Occurs when one of the bounding properties are changed, so that the current form state should be saved.
		/// </summary>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			_formStateHasChanged = true;
		}


		/// <summary>
		/// <see cref="OnLocationChanged(EventArgs)"/>
		/// </summary>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			_formStateHasChanged = true;
		}


		private static bool CheckFormState(FormState formState)
		{
			// check that the position is not completely outsite the desktop (use a caption with 50 pixels as a very large minimum value)
			int height = SystemInformation.CaptionHeight + 10;
			if (formState.Height < height)
			{
				return false;
			}

			if (formState.Width < 50)
			{
				return false;
			}

			// compute size of all screen
			Rectangle screenSize = Rectangle.Empty;
			foreach (Screen screen in Screen.AllScreens)
			{
				// Union of the working areas of all screens. Gaps between monitors fall inside
				// this bounding rectangle.
				screenSize = Rectangle.Union(screenSize, screen.WorkingArea);
			}

			// Only the top-left 50 px by caption strip must be inside, so the title bar can still
			// be grabbed. For example, with one 1920 px wide screen, Left = 1900 fails because
			// 1900 + 50 > 1920.
			Rectangle windowSize = new Rectangle(formState.Left, formState.Top, 50, height);
			if (!screenSize.Contains(windowSize))
			{
				return false;
			}

			return true;
		}


		/// <summary>
		/// Creates the notification bar.
		/// </summary>
		private void CreateNotificationBar()
		{
			_notificationPanel = new PanelControl();
			_notificationPanel.BackColor = Color.FromArgb(24, 24, 24);
			_notificationPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			_notificationPanel.Dock = DockStyle.Bottom;
			_notificationPanel.Height = 31;
			
			// Needs the detection engine's account to be loaded. InitNotificationBar catches the
			// case where it is not.
			IAccount account = ExecContext.Current.DetectionEngine.Account;
			
			// create a label for displaying trial remaining days
			var linkLabel = new LinkLabelControl();
			linkLabel.AllowHtmlString = true;
			linkLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			linkLabel.ForeColor = Color.White;
			linkLabel.Text = string.Format(CustomData.TrialRemainingDays, account.Trial.RemainingDays);
			// Centers the label vertically in the 31 px bar, nudged down 1 px. A 13 px label gives
			// y = 10.
			linkLabel.Location = new Point(7, (_notificationPanel.Height - linkLabel.Height) / 2 + 1);
			_notificationPanel.Controls.Add(linkLabel);
			
			// create a button for subscribing to offers
			var subscribeBtn = new SimpleButton
							   {
								   AllowFocus = false,
								   Anchor = AnchorStyles.Top | AnchorStyles.Right, 
								   Cursor = Cursors.Hand,
								   Font = new Font(Font, FontStyle.Bold),
								   Size = new Size(90, 23),
								   Image = Res.subscribe_16,
								   Text = "S'abonner"
							   };
			// Right-aligned 3 px from the edge, with y = (31 - 23) / 2 + 1 = 5. The right anchor
			// keeps it aligned when the bar resizes.
			subscribeBtn.Location = new Point(_notificationPanel.Width - subscribeBtn.Width - 3, (_notificationPanel.Height - subscribeBtn.Height) / 2 + 1);
			subscribeBtn.Click += OnSubscribe;
			_notificationPanel.Controls.Add(subscribeBtn);

			// The client area grows by the bar height so the bottom-docked bar does not cover
			// existing content. RemoveNotificationBar shrinks it by the same amount.
			ClientSize = new Size(ClientSize.Width, ClientSize.Height + _notificationPanel.Height);
			Controls.Add(_notificationPanel);
		}


		/// <summary>
		/// Called to initialize the caption of the form (see IsFormStandard() overriden to change this behavior).
		/// </summary>
		private void InitFormCaption()
		{
			if (IsFormStandard())
			{
				return;
			}

			Text = string.Format("{0}{1}", CustomData.FormTitlePrefix, string.IsNullOrEmpty(FormTitle) ? string.Empty : string.Format(" - {0}", FormTitle));
		}


		/// <summary>
		/// Initializes the notification bar.
		/// </summary>
		private void InitNotificationBar()
		{
			// in situation where the notification bar is passed - do nothing
			try
			{
				// Only trial accounts get the bar.
				if (!ShowNotificationBar || ExecContext.Current.DetectionEngine.Account.Type != AccountType.Trial)
				{
					return;
				}
			}
			catch (NullReferenceException)
			{
				Log.Default.Critical("(InitNotificationBar) Account not initialized. DetectyionEngine might not be ready (see EngineReady event).");
				return;
			}
			catch (Exception ex)
			{
				Log.Default.Critical(ex);
				return;
			}
			
			// Batches the client size change and the docking into a single layout pass.
			SuspendLayout();
			{
				CreateNotificationBar();
			}
			ResumeLayout(true);
		}


		/// <summary>
		/// Internals the wait.
		/// </summary>
		/// <param name="waiting">if set to <c>true</c> [waiting].</param>
		/// <param name="waitMsg">The wait MSG.</param>
		private void InternalWait(bool waiting, string waitMsg)
		{
			// True only on a change of state. A repeated start does not overwrite the saved cursor
			// or show a second wait form.
			bool firstCall = waiting != _isWaiting;
			_isWaiting = waiting;

			// start wait
			if (_isWaiting)
			{
				if (firstCall)
				{
					_oldCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
				
					// show a regular WaitForm (same form will be used afterwards)
					SplashManager.ShowWaitForm(this, waitMsg);
				}
				return;
			}

			// hide wait
			SplashManager.HideWaitForm();
			Cursor.Current = _oldCursor;
		}


		/// <summary>
		/// Loads the form state.
		/// </summary>
		private void LoadFormState()
		{
			string id = GetFormIdentifier();
			if (string.IsNullOrEmpty(id))
			{
				return;
			}
			
			FormState formState;
			UIConfig uiConfig = ExecContext.Current.UIConfig;

			if (uiConfig.GetWindowState(id, out formState))
			{
				if (CheckFormState(formState))
				{
					Location = new Point(formState.Left, formState.Top);
					Width = formState.Width;
					Height = formState.Height;
					WindowState = (FormWindowState)formState.WindowState;
				}
				else
				{
					// state is not correct: remove it !
					uiConfig.RemoveFormState(id);
					uiConfig.Save();
				}
			}
		}


		private void OnSubscribe(object sender, EventArgs eventArgs)
		{
			string url = ExecContext.Current.DetectionEngine.WebSite.GetFullAccountActivationPageUrl();
			// With no URL, the click does nothing.
			if (!string.IsNullOrEmpty(url))
			{
				Process.Start(url);
			}
		}


		/// <summary>
		/// Removes the notification bar.
		/// </summary>
		private void RemoveNotificationBar()
		{
			if (_notificationPanel == null)
			{
				return;
			}

			SuspendLayout();
			{
				Controls.Remove(_notificationPanel);
				// this is important to update the default size computation
				ClientSize = new Size(ClientSize.Width, ClientSize.Height - _notificationPanel.Height);
				_notificationPanel.Dispose();
				_notificationPanel = null;
			}
			ResumeLayout(true);
		}


		/// <summary>
		/// Saves the form state (what must be called when applying the FormClose event)
		/// </summary>
		private void SaveFormState()
		{
			string id = GetFormIdentifier();
			if (string.IsNullOrEmpty(id))
			{
				return;
			}
			
			// The bar height is left out so that LoadFormState plus the bar added in OnLoad
			// rebuild the same window size.
			int height = Height;
			if (_notificationPanel != null)
			{
				height -= _notificationPanel.Height;
			}

			var currentState = new FormState { Left = Left, Top = Top, Width = Width, Height = height, WindowState = (int)WindowState };
			UIConfig uiConfig = ExecContext.Current.UIConfig;

			uiConfig.SetWindowState(id, currentState);
			uiConfig.Save();
		}
	}
}
