/*
 * Tests the toolbox presenter and its WinForms control on a clone of the loaded tender's root
 * item. Open builds the editor over that clone with a new Import report. Tree renders the
 * flattened clone as type, level and first word, so edits show up as changed signatures. Commands
 * run on the presenter's selection and are checked both through Execute and through the control's
 * menu.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.SELDATRA.Processing.Domain;
using Lorsatro.SELDATRA.Processing.Toolbox;
using Lorsatro.SELDATRA.Processing.UI.Editor;
using Lorsatro.SELDATRA.Reporting;
using Xunit;

namespace Tests.ProcessingUI
{
    /// <summary>
    /// The commands of the import wizard's toolbox on the tender tests/data/Zalvatro/tender_v11.xml:
    /// which are offered on a line, and what each does to the tree.
    /// </summary>
    public class ToolBoxTests
    {
        /// <summary>
        /// Answers LevelDown's request for the new chapter with the fixed number 1.1.0 and the
        /// designation Terrassements; returning true means both values were given.
        /// </summary>
        private sealed class NewChapter : IChapterInfoProvider
        {
            public bool GetPriceNumberDesignation(out string priceNumber, out string designation)
            {
                priceNumber = "1.1.0";
                designation = "Terrassements";
                return true;
            }
        }

        private static ToolBoxPresenter Open(out ComRootItem root)
        {
            var engine = new Lorsatro.SELDATRA.API.ZalvatroLoader().Processing;
            var project = (ComProject)engine.LoadProject(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", "Zalvatro", "tender_v11.xml"));
            // The editor changes this clone, and Tree reads the same root, so the assertions see
            // every edit.
            root = (ComRootItem)project.BillOfQuantity.Root.Clone(null);
            return new ToolBoxPresenter(new BillOfQuantityEditor(root, null, new Report("Import")));
        }

        private static string Tree(ComRootItem root)
        {
            return string.Join(" ", root.GetFlatWorkItemList().Select(w => w.ItemType.Current.Value.ToString().Substring(0, 2) + w.Level.Current.Value + ":" + w.Designation.Current.Value.Split(' ')[0]));
        }

        [Fact]
        public void Commands_OfferedByTheLinesType_ChangeTheTree()
        {
            ComRootItem root;
            ToolBoxPresenter toolBox = Open(out root);
            ComWorkItemBase price = root.FindByExternalID("P@1.1.1");
            toolBox.Select(price);

            Assert.True(toolBox.Editor.IsCommandAvailable(BillOfQuantityEditCommand.ChangeToComment));
            Assert.False(toolBox.Editor.IsCommandAvailable(BillOfQuantityEditCommand.ChangeToChapter));
            // LevelUp takes Béton out of Fondations to level 2 and places it after the chapter's
            // remaining lines.
            Assert.True(toolBox.Execute(BillOfQuantityEditCommand.LevelUp, null));
            Assert.Equal("Ch1:Gros Ch2:Fondations Co3:Y Pr3:Installation Pr2:Béton Am2:Sous-total Ch1: Pr2:Nettoyage", Tree(root));
            // LevelDown puts Béton under the new level-2 chapter Terrassements, which brings it
            // back to level 3.
            Assert.True(toolBox.Execute(BillOfQuantityEditCommand.LevelDown, new NewChapter()));
            Assert.Equal("Ch1:Gros Ch2:Fondations Co3:Y Pr3:Installation Ch2:Terrassements Pr3:Béton Am2:Sous-total Ch1: Pr2:Nettoyage", Tree(root));
            Assert.True(toolBox.Execute(BillOfQuantityEditCommand.ChangeToComment, null));
            // After the two moves, Béton is at index 5 of the signature.
            Assert.Equal("Co3:Béton", Tree(root).Split(' ')[5]);
            // ChangeToChapter is refused on a price line but offered once the line is a comment.
            Assert.True(toolBox.Editor.IsCommandAvailable(BillOfQuantityEditCommand.ChangeToChapter));
            Assert.True(toolBox.Execute(BillOfQuantityEditCommand.ChangeToChapter, null));
            Assert.Equal("Ch3:Béton", Tree(root).Split(' ')[5]);
        }

        [Fact]
        public void Menu_UndoesTheLastEdit()
        {
            ComRootItem root;
            ToolBoxPresenter presenter = Open(out root);
            string before = Tree(root);
            using (var toolBox = new ucToolBox(presenter))
            {
                toolBox.CreateControl();
                var tree = (TreeView)toolBox.Controls.Find("tvProject", true)[0];
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0].Nodes[0];
                // Rebuilds the commands before every lookup so the menu follows the latest edit;
                // an absent item gives null.
                Func<string, MenuItem> item = text => { toolBox.UpdateCommands(); return toolBox.Commands.MenuItems.Cast<MenuItem>().FirstOrDefault(m => m.Text == text); };

                // Annuler is absent until there is an edit to undo.
                Assert.Null(item("Annuler"));
                item("Monter d'un niveau").PerformClick();
                Assert.NotEqual(before, Tree(root));
                item("Annuler").PerformClick();
                Assert.Equal(before, Tree(root));
                Assert.NotNull(item("Rétablir"));
            }
        }
    }
}
