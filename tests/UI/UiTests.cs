using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using DevExpress.Utils.Text.Internal;
using DevExpress.XtraEditors;
using Lorsatro.SELDATRA;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.UI;
using Lorsatro.SELDATRA.UI.Common;
using Lorsatro.SELDATRA.UI.DX;
using Xunit;

namespace Tests.UI
{
    /// <summary>
    /// The common UI assembly (009) under Xvfb: the message box the detection UI resolves, the base form
    /// and the link label of its trial bar.
    /// </summary>
    public class UiTests
    {
        /// <summary>The message box that Resolver hands to the detection UI shows its text and waits for OK.</summary>
        [Fact]
        public void MessageBox_ResolvedByTheDetectionUi_ShowsAndReturnsWhenAnswered()
        {
            typeof(MessageBoxImpl).ToString();
            if (!Resolver.IsInitialized)
                Resolver.Initialize(new ComponentManager());
            var messageBox = Resolver.Resolve<IMessageBox>();
            string caption = null;
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                timer.Stop();
                caption = dialog.Text;
                var ok = dialog.Controls.OfType<Button>().FirstOrDefault();
                if (ok != null)
                    ok.PerformClick();
                else
                    dialog.Close();
            };
            timer.Start();
            messageBox.ShowWarning("Le dossier n'a pas pu être importé.");
            timer.Dispose();
            Assert.Equal("ZALVATRO Connect", caption);
        }

        /// <summary>
        /// A form with no title of its own is captioned with the prefix and its FormTitle; for a trial account
        /// it opens with the bar that shows the days left and the subscribe button; it closes.
        /// </summary>
        [Fact]
        public void BaseForm_OpensWithItsHeaderAndTrialBar_AndCloses()
        {
            new ExecContext((IZalvatro)new TrialAccountLoader(typeof(IZalvatro)).GetTransparentProxy());
            using (var form = new TitledForm())
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal("ZALVATRO Connect - Import", form.Text);
                var bar = form.Controls.OfType<PanelControl>().Single();
                Assert.Equal(DockStyle.Bottom, bar.Dock);
                var days = bar.Controls.OfType<LinkLabelControl>().Single();
                Assert.Contains("<b>12</b> jour", days.Text);
                Assert.True(days.Bottom <= bar.Height && days.Right < bar.Controls.OfType<SimpleButton>().Single().Left);
                form.Close();
                Assert.False(form.Visible);
            }
        }

        /// <summary>A press and release on a link's text raises LinkClicked with that link's target; plain text raises nothing.</summary>
        [Fact]
        public void LinkLabel_ClickOnALink_RaisesLinkClickedWithThatLink()
        {
            using (var form = new Form())
            {
                var label = new PressableLink { AllowHtmlString = true, Width = 400, Location = new Point(5, 5) };
                label.Text = "Essai : <link=https://a/offres>voir les offres</link> ou <link=https://a/aide>l'aide</link>";
                var clicked = new List<string>();
                label.LinkClicked += (s, e) => clicked.Add(e.Link);
                form.Controls.Add(label);
                form.Show();
                Application.DoEvents();

                label.Press(label.BoundsOf("l'aide"));
                label.Press(label.BoundsOf("Essai : "));

                Assert.Equal(new[] { "https://a/aide" }, clicked);
            }
        }

        /// <summary>A loader whose detection engine has a trial account with 12 days left.</summary>
        private class TrialAccountLoader : RealProxy
        {
            public TrialAccountLoader(Type type) : base(type)
            {
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object value;
                switch (call.MethodName)
                {
                    case "get_Detection": value = new TrialAccountLoader(typeof(IDetectionEngine)).GetTransparentProxy(); break;
                    case "get_Account": value = new TrialAccountLoader(typeof(IAccount)).GetTransparentProxy(); break;
                    case "get_Trial": value = new TrialAccountLoader(typeof(ITrialAccountState)).GetTransparentProxy(); break;
                    case "get_Type": value = AccountType.Trial; break;
                    case "get_RemainingDays": value = 12; break;
                    default: throw new NotSupportedException(call.MethodName);
                }
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        private class TitledForm : frmBase
        {
            protected override string FormTitle
            {
                get { return "Import"; }
            }
        }

        private class PressableLink : LinkLabelControl
        {
            /// <summary>Where the label laid out the given text.</summary>
            public Rectangle BoundsOf(string text)
            {
                var info = ViewInfo.StringInfo;
                var blocks = (List<StringBlock>)Property(info, "Blocks");
                var bounds = (List<Rectangle>)Property(info, "BlocksBounds");
                return bounds[blocks.FindIndex(b => b.Text == text)];
            }

            public void Press(Rectangle where)
            {
                var args = new MouseEventArgs(MouseButtons.Left, 1, where.X + where.Width / 2, where.Y + where.Height / 2, 0);
                OnMouseDown(args);
                OnMouseUp(args);
            }

            private static object Property(object o, string name)
            {
                return o.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o, null);
            }
        }
    }
}
