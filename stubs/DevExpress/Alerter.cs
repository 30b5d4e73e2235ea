// Stand-in for DevExpress.XtraBars.Alerter: AlertControl shows each alert in a small borderless window
// stacked at the bottom right of the screen (caption, text with markup, image, pin and close buttons).
// A click on the text raises AlertClick; an unpinned alert closes by itself after a few seconds.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
	public class AlertInfo
	{
		public AlertInfo(string caption, string text, string hotTrackedText, Image image)
		{
			Caption = caption;
			Text = text;
			HotTrackedText = hotTrackedText;
			Image = image;
		}

		public string Caption { get; private set; }
		public string Text { get; private set; }
		public string HotTrackedText { get; private set; }
		public Image Image { get; private set; }
		public object Tag { get; set; }
	}

	public class AlertButton
	{
		private readonly CheckBox _check;

		internal AlertButton(CheckBox check)
		{
			_check = check;
		}

		public bool Down
		{
			get { return _check.Checked; }
		}

		public void SetDown(bool down)
		{
			_check.Checked = down;
		}
	}

	public class AlertButtonCollection
	{
		internal AlertButtonCollection(AlertButton pinButton)
		{
			PinButton = pinButton;
		}

		public AlertButton PinButton { get; private set; }
	}

	public class AlertForm : Form
	{
		/// <summary>
		/// The delay is fixed in this stub, whereas DevExpress's AlertControl lets the auto-close
		/// delay be set through its AutoFormDelay property.
		/// </summary>
		private const int AutoCloseMilliseconds = 7000;
		private static readonly List<AlertForm> Open = new List<AlertForm>();
		private readonly Timer _timer = new Timer { Interval = AutoCloseMilliseconds };

		internal AlertForm(AlertControl control, AlertInfo info)
		{
			AlertControl = control;
			Info = info;
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			TopMost = true;
			StartPosition = FormStartPosition.Manual;
			BackColor = Color.White;
			Size = new Size(300, 100);
			var pin = new CheckBox { Appearance = Appearance.Button, Text = "Épingler", AutoSize = true, Location = new Point(200, 4) };
			var close = new Button { Text = "X", Size = new Size(22, 22), Location = new Point(274, 4) };
			close.Click += (s, e) => Close();
			var caption = new Label { Text = info.Caption, Font = new Font(Font, FontStyle.Bold), Location = new Point(8, 8), AutoSize = true };
			// HotTrackedText is never shown and the label always keeps Text, unlike DevExpress,
			// which shows the hot-tracked text while the pointer is over the alert's text.
			var text = new XtraEditors.LabelControl { AllowHtmlString = control.AllowHtmlText, AutoSizeMode = XtraEditors.LabelAutoSizeMode.Vertical, Location = new Point(info.Image == null ? 8 : 48, 34), Width = info.Image == null ? 284 : 244, Text = info.Text, Cursor = Cursors.Hand };
			text.Click += (s, e) => AlertControl.RaiseAlertClick(this);
			Controls.AddRange(new Control[] { pin, close, caption, text });
			if (info.Image != null)
				Controls.Add(new PictureBox { Image = info.Image, Location = new Point(8, 34), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom });
			Buttons = new AlertButtonCollection(new AlertButton(pin));
			_timer.Tick += (s, e) => { if (!Buttons.PinButton.Down) Close(); };
		}

		public AlertControl AlertControl { get; private set; }
		public AlertInfo Info { get; private set; }
		internal AlertButtonCollection Buttons { get; private set; }

		protected override void OnLoad(EventArgs e)
		{
			var area = Screen.PrimaryScreen.WorkingArea;
			Location = new Point(area.Right - Width - 8, area.Bottom - (Height + 8) * (Open.Count + 1));
			Open.Add(this);
			AlertControl.RaiseFormLoad(this);
			base.OnLoad(e);
			_timer.Start();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			_timer.Stop();
			Open.Remove(this);
			AlertControl.RaiseFormClosing(this);
		}
	}

	public class AlertFormLoadEventArgs : EventArgs
	{
		internal AlertFormLoadEventArgs(AlertForm form)
		{
			AlertForm = form;
		}

		public AlertForm AlertForm { get; private set; }

		public AlertButtonCollection Buttons
		{
			get { return AlertForm.Buttons; }
		}
	}

	public class AlertFormClosingEventArgs : EventArgs
	{
		internal AlertFormClosingEventArgs(AlertForm form)
		{
			AlertForm = form;
		}

		public AlertForm AlertForm { get; private set; }
	}

	public class AlertClickEventArgs : EventArgs
	{
		internal AlertClickEventArgs(AlertForm form)
		{
			AlertForm = form;
		}

		public AlertForm AlertForm { get; private set; }

		public AlertInfo Info
		{
			get { return AlertForm.Info; }
		}
	}

	public delegate void AlertFormLoadEventHandler(object sender, AlertFormLoadEventArgs e);

	public delegate void AlertFormClosingEventHandler(object sender, AlertFormClosingEventArgs e);

	public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

	public class AlertControl : Component
	{
		public bool AllowHtmlText { get; set; }

		public event AlertFormLoadEventHandler FormLoad;
		public event AlertFormClosingEventHandler FormClosing;
		public event AlertClickEventHandler AlertClick;

		/// <summary>Shows the alert window; owner is the form the alert belongs to (it is not made modal).</summary>
		public void Show(Form owner, AlertInfo info)
		{
			new AlertForm(this, info).Show();
		}

		internal void RaiseFormLoad(AlertForm form)
		{
			FormLoad?.Invoke(this, new AlertFormLoadEventArgs(form));
		}

		internal void RaiseFormClosing(AlertForm form)
		{
			FormClosing?.Invoke(this, new AlertFormClosingEventArgs(form));
		}

		internal void RaiseAlertClick(AlertForm form)
		{
			AlertClick?.Invoke(this, new AlertClickEventArgs(form));
		}
	}
}
