/*
 * Shows one bottom-right alert window per event. Initialize fixes the kind and the stack slot. A
 * ShowAlert overload then fills the title and message lines and calls Display, which shows the
 * window without taking focus and restarts a ten-second close timer unless the pin is on. Pinning
 * stops the timer, and unpinning starts it again while the window is visible. The close button,
 * the timer tick and CloseDialog all close the form, and ReLocate can move it to another slot when
 * the stack changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorsatro.SELDATRA.Api;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.Configuration;
using Lorsatro.SELDATRA.UI;
using Lorsatro.SELDATRA.Update;
using Lorsatro.SELDATRA.UI.Detection;

namespace Lorsatro.SELDATRA.Detection.Ui
{
    /// <summary>
    /// An alert pop-up ("widget") stacked in its slot at the bottom right of the screen: the counts of new
    /// and updated deals, a ZALVATRO message, an available update (a click runs the updater) or an error. A
    /// pinned pop-up stays until closed; an unpinned one closes by itself after a while.
    /// </summary>
    public class frmEventPopUp : XtraForm, IEventPopUpDialog
    {
        private const int Gap = 8;
        private readonly LabelControl _title;
        private readonly CheckBox _pin;
        private readonly ucSimpleMessage _updated;
        /// <summary>
        /// 10000 ms; each Display restarts the full count, so an unpinned window closes ten seconds
        /// after its latest alert.
        /// </summary>
        private readonly Timer _closeTimer = new Timer { Interval = 10000 };

        public frmEventPopUp()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.White;
            Size = new Size(280, 96);

            _title = new LabelControl { AutoSizeMode = LabelAutoSizeMode.None, Location = new Point(8, 6), Size = new Size(170, 18) };
            _title.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            _pin = new CheckBox { Appearance = Appearance.Button, Text = "Épingler", Location = new Point(182, 3), Size = new Size(64, 22) };
            // The Visible test keeps a pin change made before the first Display from starting the
            // countdown; Display starts it.
            _pin.CheckedChanged += (sender, e) => _closeTimer.Enabled = !_pin.Checked && Visible;
            var close = new SimpleButton { Text = "X", Location = new Point(250, 3), Size = new Size(24, 22) };
            close.Click += (sender, e) => Close();
            ucAlertCtrl = new ucSimpleMessage { Location = new Point(8, 28), Size = new Size(264, 30) };
            _updated = new ucSimpleMessage { Location = new Point(8, 60), Size = new Size(264, 30), Visible = false };
            Controls.AddRange(new Control[] { _title, _pin, close, ucAlertCtrl, _updated });
            _closeTimer.Tick += (sender, e) => Close();
        }

        /// <summary>The message control (for a count pop-up, the new deals' line).</summary>
        public ucSimpleMessage ucAlertCtrl { get; private set; }

        public bool IsPinned
        {
            get { return _pin.Checked; }
            set { _pin.Checked = value; }
        }

        public string ZalvatroMessageUrl { get; set; }

        public EnumUpdateType Type { get; private set; }

        public string Message { get; private set; }

        /// <summary>
        /// The pop-up appears without taking the focus from the window the user is working in.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public void Initialize(int order, EnumUpdateType type)
        {
            Type = type;
            // Any kind but New gets one taller message line, from 28 to 90, over the space of the
            // hidden second line; a New count pop-up keeps the 30-pixel line for new deals and the
            // second line below it for updated ones.
            if (type != EnumUpdateType.New)
                ucAlertCtrl.Height = 62;
            // the updater, with the licence key, the account and the version that the loader's Unlock gives it
            if (type == EnumUpdateType.SoftwareUpdate)
                ucAlertCtrl.Click += (sender, e) => new UpdateManager().Execute(new CommonAppConfig().LicenseKey,
                    new RawConfigFileReader(ConfigBase.AppConfigFilePath, ConfigBase.UserConfigFilePath).AccountId, new ComponentVersion().Text);
            ReLocate(order);
        }

        public void ShowAlert(string title, string message, bool isComCall)
        {
            _title.Text = title;
            Message = message;
            ucAlertCtrl.Message = message;
            // ZalvatroMessageUrl must be set before this call; for the other kinds the link is
            // left as it was.
            if (Type == EnumUpdateType.ZalvatroMessage)
                ucAlertCtrl.Link = ZalvatroMessageUrl;
            Display();
        }

        /// <summary>New deals go on the first line, updated deals on the second; each opens its search.</summary>
        public void ShowAlert(int count, string link, bool isNew, bool isComCall)
        {
            _title.Text = "Affaires ZALVATRO";
            var line = isNew ? ucAlertCtrl : _updated;
            // For example, count 3 with isNew false writes "3 affaires modifiées" on the second
            // line and makes it visible.
            line.Message = count + (isNew ? " nouvelles affaires" : " affaires modifiées");
            line.Link = link;
            line.Visible = true;
            Display();
        }

        public void SetName(string name)
        {
            Name = name;
        }

        public string GetName()
        {
            return Name;
        }

        public void ReLocate(int order)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Slots count up from the bottom, each Height plus Gap tall: on a 1920x1040 working
            // area, order 0 puts the top-left corner at (1632, 936) and order 1 at (1632, 832).
            Location = new Point(area.Right - Width - Gap, area.Bottom - (order + 1) * (Height + Gap));
        }

        public void CloseDialog()
        {
            Close();
        }

        public void BringDlgToFront()
        {
            BringToFront();
        }

        public void SetAlertHandledException(Exception ex)
        {
            ucAlertCtrl.HandledException = ex;
        }

        private void Display()
        {
            if (!Visible)
                Show();
            BringToFront();
            // Stopping before re-enabling resets the interval, which setting Enabled alone on a
            // running timer would not.
            _closeTimer.Stop();
            _closeTimer.Enabled = !IsPinned;
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is not among the form's controls or components, so it is released here.
            if (disposing)
                _closeTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
