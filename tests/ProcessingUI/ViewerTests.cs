/*
 * Drives the price-list form frmBPX and the processing engine's document viewer on a tender
 * folder. Each test instance writes that folder under the temp path, and Dispose deletes it. The
 * constructor copies the sample tender with extra markings and writes two bare PDF files of 12 and
 * 4 pages. Drive, Click and Find come from WizardTests. Each test passes an action that shows the
 * UI and handlers that get each shown form and return a bool; the handlers record values into
 * locals and close the form. The asserts run on those locals once the UI is gone.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GdPicture;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.SELDATRA.Processing.Domain;
using Lorsatro.Structure;
using Xunit;
using static Tests.ProcessingUI.WizardTests;

namespace Tests.ProcessingUI
{
    /// <summary>
    /// The price-list viewer frmBPX and the document viewer, under Xvfb, on a tender
    /// folder holding tests/data/Zalvatro/tender_v11.xml (its line P@1.1.1 marked on page 3 of the
    /// DET and page 2 of the BPX, P@1.1.3 on page 4 of the BPX alone) and its DET (12 pages) and BPX
    /// (4 pages) PDF files.
    /// </summary>
    public class ViewerTests : IDisposable
    {
        /// <summary>
        /// The LOT01 subfolder matches the LOT01 file names below; Dispose removes its random
        /// parent folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "seldatra-viewer-" + Guid.NewGuid().ToString("N"), "LOT01");

        public ViewerTests()
        {
            Directory.CreateDirectory(_folder);
            string tender = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Zalvatro", "tender_v11.xml"));
            // Adds an ID 2 marking on page 2 next to row 1's page 3 marking. It also adds an ID 2
            // marking on page 4 at the end of every row whose last cell is an empty number, since
            // Replace changes each occurrence. The assertions find the ID 1 marking in the DET
            // viewer and the ID 2 ones in the BPX viewer.
            File.WriteAllText(TenderFile, tender.Replace("<sc:iRow sc:ID=\"1\" sc:Page=\"3\" sc:Top=\"420\"/>",
                "<sc:iRow sc:ID=\"1\" sc:Page=\"3\" sc:Top=\"420\"/><sc:iRow sc:ID=\"2\" sc:Page=\"2\" sc:Top=\"150\"/>")
                .Replace("<Data ss:Type=\"Number\"></Data></Cell></Row>", "<Data ss:Type=\"Number\"></Data></Cell><sc:iRow sc:ID=\"2\" sc:Page=\"4\" sc:Top=\"300\"/></Row>"));
            WritePdf("LOT01.det.pdf", 12);
            WritePdf("LOT01.bpx.pdf", 4);
        }

        private string TenderFile => Path.Combine(_folder, "LOT01.xml");

        public void Dispose()
        {
            Directory.Delete(Path.GetDirectoryName(_folder), true);
        }

        /// <summary>
        /// Writes only a header and one page object per page, numbered 1 to pages, with no
        /// cross-reference table; the document viewer test expects 12 pages from the DET file.
        /// </summary>
        private void WritePdf(string name, int pages)
        {
            var pdf = new StringBuilder("%PDF-1.4\n");
            for (int i = 1; i <= pages; i++)
                pdf.AppendFormat("{0} 0 obj << /Type /Page /MediaBox [0 0 595 842] >> endobj\n", i);
            File.WriteAllText(Path.Combine(_folder, name), pdf.ToString());
        }

        /// <summary>
        /// Depth-first, each node before its children, so counts include every level.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNode node)
        {
            return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(Flatten));
        }

        /// <summary>
        /// The viewer control is the child named gdViewer inside the named user control.
        /// </summary>
        private static GdViewer Viewer(Control root, string name)
        {
            return Find<GdViewer>(Find<Control>(root, name), "gdViewer");
        }

        /// <summary>The chosen tender fills the tree; selecting an article moves the DET and BPX viewers to its pages and marks it, also the BPX alone.</summary>
        [Fact]
        public void PriceListViewer_OpensATender_AndAnArticleMovesBothViewersToItsMarkings()
        {
            int nodes = 0;
            int detPage = 0, bpxPage = 0, bpxOnlyPage = 0;
            bool detMarked = false, bpxMarked = false;
            using (var form = new SELDATRA.frmBPX(_folder))
                Drive(() => form.ShowDialog(),
                    f => Click(f, "simpleButton1"),
                    f =>
                    {
                        // Searches only the form's children and their direct children.
                        var name = f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Concat(new[] { c })).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                        // Ampersands are stripped because they mark a mnemonic in a button's text.
                        var open = f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Concat(new[] { c })).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Open");
                        // False until the shown form is a dialog, not frmBPX itself, that holds
                        // both controls.
                        if (f is SELDATRA.frmBPX || name == null || open == null)
                            return false;
                        name.Text = TenderFile;
                        open.PerformClick();
                        return true;
                    },
                    f =>
                    {
                        TreeView tree = Find<TreeView>(f, "tvProject");
                        // Nodes whose inner Tag is not a ComWorkItemBase give null through as and
                        // ?., so only work items can match.
                        var article = tree.Nodes.Cast<TreeNode>().SelectMany(Flatten).FirstOrDefault(n => (((ITreeNode)n.Tag).Tag as ComWorkItemBase)?.ExternalId == "P@1.1.1");
                        if (!(f is SELDATRA.frmBPX) || article == null)
                            return false;
                        // Counted before selecting: 9 nodes across every level of the tree.
                        nodes = tree.Nodes.Cast<TreeNode>().SelectMany(Flatten).Count();
                        // The viewers are read right after this, so the selection must move them
                        // before this assignment returns.
                        tree.SelectedNode = article;
                        GdViewer det = Viewer(f, "controleVisuDET"), bpx = Viewer(f, "controleVisuBPX");
                        detPage = det.CurrentPage;
                        detMarked = det.IsRect();
                        bpxPage = bpx.CurrentPage;
                        bpxMarked = bpx.IsRect();
                        tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(Flatten).First(n => (((ITreeNode)n.Tag).Tag as ComWorkItemBase)?.ExternalId == "P@1.1.3");
                        bpxOnlyPage = bpx.CurrentPage;
                        return Click(f, "sbClose");
                    });

            Assert.Equal(9, nodes);
            Assert.Equal(3, detPage);
            Assert.True(detMarked);
            Assert.Equal(2, bpxPage);
            Assert.True(bpxMarked);
            Assert.Equal(4, bpxOnlyPage);
        }

        /// <summary>
        /// The viewer loaded with a project shows the page of a work item's marking, also on the last
        /// page; the page box displays the page typed in, clamped to the document, and puts back the
        /// current page when emptied.
        /// </summary>
        [Fact]
        public void DocumentViewer_NavigatesToAWorkItemsPage()
        {
            // Adds a marking on page 12, the last page of the DET file, after work item 9's
            // element, so P@9 lands on the last page.
            File.WriteAllText(TenderFile, File.ReadAllText(TenderFile).Replace("<sc:ILM sc:Type=\"P\" sc:Name=\"9\" sc:Level=\"0\"/>",
                "<sc:ILM sc:Type=\"P\" sc:Name=\"9\" sc:Level=\"0\"/><sc:iRow sc:ID=\"1\" sc:Page=\"12\" sc:Top=\"100\"/>"));
            IProcessingEngine engine = new ZalvatroLoader().Processing;
            IProject project = engine.LoadProject(_folder);
            int page = 0, pages = 0, lastPage = 0, clampedPage = 0;
            object emptiedBox = null;

            Drive(() => Assert.Equal(ExecResult.Completed, engine.UI.ViewDocuments(project, "P@1.1.1", ComDocumentType.DET)),
                f =>
                {
                    GdViewer viewer = Viewer(f, "DocumentViewer");
                    // Returns false until the viewer exists and has moved to the marked page 3.
                    if (viewer == null || viewer.CurrentPage != 3)
                        return false;
                    page = viewer.CurrentPage;
                    pages = viewer.PageCount;
                    f.Close();
                    return true;
                });
            // The first handler only waits for the viewer; the second reads it and works the page
            // box.
            Drive(() => engine.UI.ViewDocuments(project, "P@9", ComDocumentType.DET),
                f => Viewer(f, "DocumentViewer") != null,
                f =>
                {
                    GdViewer viewer = Viewer(f, "DocumentViewer");
                    lastPage = viewer.CurrentPage;
                    var documentViewer = Find<Control>(f, "DocumentViewer");
                    var box = Find<DevExpress.XtraEditors.TextEdit>(f, "ntbPageNumber");
                    // The page box's leave handler is private, so it is invoked through
                    // reflection, as focus leaving the box would invoke it.
                    var leave = documentViewer.GetType().GetMethod("TxtboxPageNumberLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    // An empty box is refilled with the current page, 12.
                    box.EditValue = "";
                    leave.Invoke(documentViewer, new object[] { box, EventArgs.Empty });
                    emptiedBox = box.EditValue;
                    // Page 0 is below the range and clamps to 1.
                    box.EditValue = "0";
                    leave.Invoke(documentViewer, new object[] { box, EventArgs.Empty });
                    clampedPage = viewer.CurrentPage;
                    f.Close();
                    return true;
                });

            Assert.Equal(3, page);
            Assert.Equal(12, pages);
            Assert.Equal(12, lastPage);
            Assert.Equal("12", emptiedBox);
            Assert.Equal(1, clampedPage);
        }
    }
}
