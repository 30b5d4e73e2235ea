/*
 * Exercises the processing engine end to end on a per-test copy of the tender: loading from a
 * folder, a file or a zip, editing price lines, formatting through the importer, undo and redo in
 * the editor, and writing prices back through the exporter. xUnit builds the class once per test,
 * so each test gets its own temporary folder holding LOT01/LOT01.xml, and Dispose removes it.
 * Price looks a line up by its identifier. Tree flattens the bill into a short signature that the
 * structure assertions compare. Failed loads return null, and the tests read the message from
 * GetLastError.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.SELDATRA.Storage.Zip;
using Xunit;

namespace Tests.Processing
{
    /// <summary>
    /// The processing engine as a COM caller gets it (new ZalvatroLoader().Processing), on a copy of
    /// the tender file tests/data/Zalvatro/tender_v11.xml in a folder or a zip.
    /// </summary>
    public class ProcessingTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps each test's folder apart from every other run's.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "seldatra-processing-" + Guid.NewGuid().ToString("N"));
        private readonly IProcessingEngine _engine = new ZalvatroLoader().Processing;

        public ProcessingTests()
        {
            // Folder and file are both named LOT01; the name checks below and the LOT01_import
            // output names depend on this layout.
            Directory.CreateDirectory(Path.Combine(_folder, "LOT01"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Zalvatro", "tender_v11.xml"), TenderFile);
        }

        private string ProjectFolder => Path.Combine(_folder, "LOT01");

        private string TenderFile => Path.Combine(ProjectFolder, "LOT01.xml");

        public void Dispose()
        {
            // The recursive delete also removes everything the tests write beside the tender:
            // zips, import TXT and XML, and priced files.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Goes through FindWorkItemById on the project's current bill, so it also finds lines that
        /// formatting or editing has moved.
        /// </summary>
        private static IPriceItem Price(IProject project, string id)
        {
            return project.BillOfQuantity.FindWorkItemById(id).AsPrice;
        }

        [Fact]
        public void LoadProject_FromFolderOrZip_GivesTheBillOfQuantitiesTree()
        {
            string zip = Path.Combine(_folder, "die_17.zip");
            // The zip holds the same LOT01 folder contents, so both iterations of the loop must
            // give the same tree.
            ZipHelper.ZipFromFolder(zip, ProjectFolder);

            foreach (string path in new[] { ProjectFolder, zip })
            {
                IProject project = _engine.LoadProject(path);

                Assert.NotNull(project);
                // Id echoes the path exactly as it was passed, so it differs between the two
                // iterations while every other checked value stays the same.
                Assert.Equal(path, project.Id);
                Assert.Equal("LOT01", project.Name);
                Assert.Equal("AO-2024-017", project.Reference);
                IBillOfQuantity boq = project.BillOfQuantity;
                IWorkItem chapter = boq.WorkItems[0];
                Assert.Equal(ComWorkItemType.Chapter, chapter.ItemType.Current.Value);
                Assert.Equal("Gros oeuvre", chapter.Designation.Current.Value);
                IWorkItem fondations = chapter.AsChapter.WorkItems[0];
                Assert.Equal(2, fondations.Level.Current.Value);
                // Parent returns the same instance that WorkItems returned, not an equal copy.
                Assert.Same(chapter, fondations.Parent.Current.Value);
                IPriceItem price = fondations.AsChapter.WorkItems[0].AsPrice;
                Assert.Equal("P@1.1.1", price.Id);
                Assert.Equal("1.1.1", price.PriceNumber.Current.Value);
                Assert.Equal("Béton de propreté", price.Designation.Current.Value);
                Assert.Equal(12.5, price.Quantity.Current.Value);
                Assert.Equal("m3", price.Unit.Current.Value);
                Assert.Equal(0, price.UnitPrice.Current.Value);
                IPriceItem fixedPrice = Price(project, "P@1.1.3");
                Assert.Equal(850, fixedPrice.UnitPrice.Current.Value);
                Assert.True(fixedPrice.UnitPrice.Current.IsFormula);
                // This tender has three price lines (Béton, Installation, Nettoyage); Y stays a
                // comment unless a format rule changes it.
                Assert.Equal(3, boq.GetFlatWorkItemList(ComWorkItemFilter.PriceAll).Count);
                Assert.Equal(ComWorkItemType.Comment, boq.GetFlatWorkItemList(ComWorkItemFilter.Comment)[0].ItemType.Current.Value);
            }
        }

        [Fact]
        public void EditPriceItem_MarksItModified_RecordsHistory_AndItsAmountFollows()
        {
            IPriceItem price = Price(_engine.LoadProject(ProjectFolder), "P@1.1.1");

            // Each setter keeps the loaded value as Original, sets Current and appends one history
            // entry, in call order.
            price.SetQuantity(20);
            price.SetUnitPrice(95.5);

            Assert.True(price.Quantity.IsModified);
            Assert.True(price.UnitPrice.IsModified);
            Assert.Equal(12.5, price.Quantity.Original.Value);
            // The amount follows from the two current values: 20 x 95.5 = 1910.
            Assert.Equal(1910, price.Quantity.Current.Value * price.UnitPrice.Current.Value);
            var history = ((Lorsatro.SELDATRA.Processing.Domain.ComPriceItem)price).History.ToList();
            Assert.Equal(new[] { "Quantity", "UnitPrice" }, history.Select(e => e.FieldType.ToString()));
            // NewValue is text and may be written with a comma decimal separator, so it is
            // normalised to a dot before comparing.
            Assert.Equal("95.5", history[1].NewValue.Replace(',', '.'));
            Assert.False(price.Designation.IsModified);
        }

        [Fact]
        public void ImportProject_RunsTheFormatRules_ReportsEachChange_AndWritesTxtAndXml()
        {
            // Settings are set before loading; Format applies them: 10-character designations and
            // unit prices rounded to 1 decimal.
            _engine.GlobalSettings.DesignationMaxLength = 10;
            _engine.GlobalSettings.UnitPriceDecimals = 1;
            IProject project = _engine.LoadProject(TenderFile);
            // With one decimal, 12.345 is rounded to 12.3, and the report counts this as a changed
            // unit price.
            Price(project, "P@1.1.1").SetUnitPrice(12.345);
            IProjectImporter importer = _engine.ImportProject(project);

            importer.Format();

            // The 17-character 'Béton de propreté' is cut to its first 10 characters.
            Assert.Equal("Béton de p", Price(project, "P@1.1.1").Designation.Current.Value);
            Assert.Equal(12.3, Price(project, "P@1.1.1").UnitPrice.Current.Value);
            Assert.Equal("Installat", Price(project, "P@1.1.3").Designation.Current.Value.Substring(0, 9));
            string html = importer.Report.ToHtmlString();
            Assert.Contains("Désignation tronquée [Béton de propreté] (maximum autorisé: 10)", html);
            Assert.Contains("5 désignations tronquées.", html);
            // string.Format uses the current culture, as the report does, so the expected text
            // matches whether 12.3 prints with a dot or a comma.
            Assert.Contains(string.Format("à [{0}] avec 1 décimales", 12.3), html);
            Assert.Contains("1 prix unitaires modifiés.", html);

            string txt = importer.SaveToTxt();
            // The TXT file goes beside the tender and is named after the project with an _import
            // suffix.
            Assert.Equal(Path.Combine(ProjectFolder, "LOT01_import.txt"), txt);
            // The default row is id;type;level;number;designation;quantity;unit price, with dot
            // decimals, holding the formatted values.
            Assert.Contains("P@1.1.1;Price;3;1.1.1;Béton de p;12.5;12.3", File.ReadAllLines(txt));
            var xml = new XmlDocument();
            xml.Load(importer.SaveToXml());
            XmlElement item = (XmlElement)xml.SelectSingleNode("//WorkItem[@id='P@1.1.1']");
            Assert.Equal("Béton de p", item.GetAttribute("designation"));
            Assert.Equal("12.3", ((XmlElement)item.SelectSingleNode("Numeric[@name='unitPrice']")).GetAttribute("value"));
            Assert.Equal("Béton de propreté", ((XmlElement)item.SelectSingleNode("Original")).GetAttribute("designation"));
            // There are three entries, one for each change made to this line here: the unit price
            // that was set, the truncation and the rounding.
            Assert.Equal(3, item.SelectNodes("History/Entry").Count);
        }

        /// <summary>
        /// A new engine per call is configured by the callback before loading and then formatted;
        /// the returned project holds the formatted tree.
        /// </summary>
        private IProject Format(Action<IProcessingAppConfig> configure)
        {
            IProcessingEngine engine = new ZalvatroLoader().Processing;
            configure(engine.GlobalSettings);
            IProject project = engine.LoadProject(ProjectFolder);
            engine.ImportProject(project).Format();
            return project;
        }

        /// <summary>
        /// Each line's signature is the first two letters of its type, its level, a colon and the
        /// first word of its designation. For example, the level-1 chapter 'Gros oeuvre' gives
        /// Ch1:Gros, and an empty designation gives Ch1:.
        /// </summary>
        private static string Tree(IProject project)
        {
            return string.Join(" ", project.BillOfQuantity.GetFlatWorkItemList(ComWorkItemFilter.All).Cast<IWorkItem>()
                .Select(w => w.ItemType.Current.Value.ToString().Substring(0, 2) + w.Level.Current.Value + ":" + w.Designation.Current.Value.Split(' ')[0]));
        }

        [Fact]
        public void ImportProject_Edit_UndoesAndRedoesALevelDown_AndSavesTheEditedBill()
        {
            IProject project = _engine.LoadProject(TenderFile);
            IProjectImporter importer = _engine.ImportProject(project);
            importer.Format();
            // This snapshot of the formatted tree is the state that Undo must restore.
            string formatted = Tree(project);
            IBillOfQuantityEditor editor = importer.Edit();
            // The editor's commands act on CurrentSelection, so the price line is selected first.
            editor.CurrentSelection.Add(Price(project, "P@1.1.1"));

            // LevelDown puts the selection under a new chapter 1.1.0 'Terrassements' at level 3,
            // which pushes Béton down to level 4.
            Assert.True(editor.LevelDown("1.1.0", "Terrassements"));
            editor.Undo();
            Assert.Equal(formatted, Tree(project));
            Assert.True(editor.CanRedo);
            editor.Redo();
            // After Redo and Done, both the tree and the saved XML show Béton nested under the new
            // chapter.
            importer.Done();

            Assert.StartsWith("Ch1:Gros Ch2:Fondations Ch3:Terrassements Pr4:Béton Co3:Y", Tree(project));
            var xml = new XmlDocument();
            xml.Load(importer.SaveToXml());
            Assert.NotNull(xml.SelectSingleNode("//WorkItem[@designation='Terrassements']/WorkItem[@id='P@1.1.1']"));
        }

        [Fact]
        public void FormatRules_ChangeTheStructure_AsTheImportModesAndMaxLevelSay()
        {
            // With no setting changed, the structure stays as loaded: comments are kept and
            // chapters nest down to level 3.
            Assert.Equal("Ch1:Gros Ch2:Fondations Pr3:Béton Co3:Y Pr3:Installation Am2:Sous-total Ch1: Pr2:Nettoyage", Tree(Format(c => { })));

            // Change turns the comment Y into a price line at the same level, and the new line
            // gets the unit U.
            IProject commentsToPrices = Format(c => c.CommentImportMode = ImportMode.Change);
            Assert.Equal("Ch1:Gros Ch2:Fondations Pr3:Béton Pr3:Y Pr3:Installation Am2:Sous-total Ch1: Pr2:Nettoyage", Tree(commentsToPrices));
            Assert.Equal("U", commentsToPrices.BillOfQuantity.GetFlatWorkItemList(ComWorkItemFilter.PriceAll)[1].AsPrice.Unit.Current.Value);
            // Exclude drops the comment line and leaves the rest in place.
            Assert.Equal("Ch1:Gros Ch2:Fondations Pr3:Béton Pr3:Installation Am2:Sous-total Ch1: Pr2:Nettoyage",
                Tree(Format(c => c.CommentImportMode = ImportMode.Exclude)));
            // Changing chapters turns every chapter into a comment and flattens every line to
            // level 1.
            Assert.Equal("Co1:Gros Co1:Fondations Pr1:Béton Co1:Y Pr1:Installation Am1:Sous-total Co1: Pr1:Nettoyage",
                Tree(Format(c => c.ChapterImportMode = ImportMode.Change)));
            // Excluding chapters also takes away the lines under them, which leaves an empty
            // signature for this tender.
            Assert.Equal(string.Empty, Tree(Format(c => c.ChapterImportMode = ImportMode.Exclude)));
            // With MaxLevel 2, Bottom lifts the level-3 lines to level 2 and keeps both chapters.
            // Top turns 'Gros oeuvre' into a comment and moves Fondations up to level 1.
            Assert.Equal("Ch1:Gros Ch2:Fondations Pr2:Béton Co2:Y Pr2:Installation Am2:Sous-total Ch1: Pr2:Nettoyage",
                Tree(Format(c => { c.MaxLevel = 2; c.MaxLevelAction = MaxLevelAction.Bottom; })));
            Assert.Equal("Co1:Gros Ch1:Fondations Pr2:Béton Co2:Y Pr2:Installation Am1:Sous-total Ch1: Pr2:Nettoyage",
                Tree(Format(c => { c.MaxLevel = 2; c.MaxLevelAction = MaxLevelAction.Top; })));
        }

        [Fact]
        public void FormatRules_RenumberThePriceLines_WhenOneHasNoPriceNumber()
        {
            // Formats with comments turned into prices and price numbers required; Y then arrives
            // without a number, which triggers renumbering. The lambda returns the price numbers
            // joined by spaces.
            Func<PriceNumberRenumberingScope, string> numbers = scope => string.Join(" ", Format(c =>
                {
                    c.CommentImportMode = ImportMode.Change;
                    c.PriceNumberMandatory = true;
                    c.PriceNumberRenumberingScope = scope;
                }).BillOfQuantity.GetFlatWorkItemList(ComWorkItemFilter.PriceAll).Cast<IWorkItem>().Select(p => p.PriceNumber.Current.Value));

            // Within the chapter, Fondations' lines become 1.1.1 to 1.1.3 in order, with Y taking
            // 1.1.2, while Nettoyage in the other chapter keeps 9.
            Assert.Equal("1.1.1 1.1.2 1.1.3 9", numbers(PriceNumberRenumberingScope.WithinChapter));
            // Global scope numbers all four price lines from 1 across chapters.
            Assert.Equal("1 2 3 4", numbers(PriceNumberRenumberingScope.Global));
        }

        [Fact]
        public void ExportProject_WritesThePricedTxtFileBackIntoTheTender_InItsFolderOrZip()
        {
            string priced = Path.Combine(_folder, "prix.txt");
            File.WriteAllLines(priced, new[] { "P@1.1.1;14;95,5", "P@9;6;0", "P@7.7;1;1" });
            string zip = Path.Combine(_folder, "die_17.zip");
            ZipHelper.ZipFromFolder(zip, ProjectFolder);

            foreach (string path in new[] { ProjectFolder, zip })
            {
                IProjectExporter exporter = _engine.ExportProject(_engine.LoadProject(path));

                exporter.LoadData(priced);
                // Run writes into the tender where it lies, in the folder or inside the zip, so a
                // fresh LoadProject of the same path sees the new values.
                Assert.Equal(ExecResult.Completed, exporter.Run());

                IProject updated = _engine.LoadProject(path);
                Assert.Equal(14, Price(updated, "P@1.1.1").Quantity.Current.Value);
                Assert.Equal(95.5, Price(updated, "P@1.1.1").UnitPrice.Current.Value);
                string html = exporter.Report.ToHtmlString();
                Assert.Contains("Identifiant [P@7.7] introuvable", html);
                Assert.Contains("Prix unitaire nul pour la ligne [P@9]", html);
                Assert.Contains("Ligne de prix [P@1.1.3]", html);
            }
        }

        [Fact]
        public void ExportProject_WithAMappingWithoutUnitPrice_Fails()
        {
            // LoadData rejects a mapping without the UnitPrice column without throwing; the reason
            // is read from GetLastError.
            _engine.GlobalSettings.ExportTxtRowMapping = "Id;Quantity";
            IProjectExporter exporter = _engine.ExportProject(_engine.LoadProject(ProjectFolder));

            exporter.LoadData(TenderFile);

            Assert.Contains("UnitPrice", _engine.GetLastError().Message);
        }

        [Fact]
        public void ProChantierFormatter_PutsTheFourLevelColumnsBeforeEachRow()
        {
            // The formatter is named by a type string. With it, each TXT row starts with four
            // level columns, one per level, holding 1 at the line's own level; for example, level
            // 3 gives 0;0;1;0.
            _engine.GlobalSettings.ImportFileFormatter = "Lorsatro.SELDATRA.Formatter.ProChantier";
            _engine.GlobalSettings.ImportTxtMapping = "Id;Level";

            string[] rows = File.ReadAllLines(_engine.ImportProject(_engine.LoadProject(ProjectFolder)).SaveToTxt());

            Assert.Equal("1;0;0;0;C@1;1", rows[0]);
            Assert.Equal("0;1;0;0;C@1.1;2", rows[1]);
            Assert.Equal("0;0;1;0;P@1.1.1;3", rows[2]);
        }

        [Fact]
        public void LoadProject_OnAMissingFolderOrFile_GivesNullAndTheLastError()
        {
            // The three cases are a file in a missing folder, a missing XML file and a missing
            // zip; each gives null and a message naming the exact path.
            foreach (string missing in new[] { Path.Combine(_folder, "absent", "LOT02.xml"), Path.Combine(ProjectFolder, "LOT99.xml"), Path.Combine(ProjectFolder, "LOT99.zip") })
            {
                Assert.Null(_engine.LoadProject(missing));
                Assert.Contains("introuvable : " + missing, _engine.GetLastError().Message);
            }
        }

        [Fact]
        public void SaveToTxt_WithAFormatterThatCannotBeLoaded_Throws_AndLeavesThePreviousFile()
        {
            IProjectImporter importer = _engine.ImportProject(_engine.LoadProject(ProjectFolder));
            // A first save with the default formatter produces the file whose content must survive
            // the failed save.
            string txt = importer.SaveToTxt(), before = File.ReadAllText(txt);
            _engine.GlobalSettings.ImportFileFormatter = "Lorsatro.SELDATRA.Formatter.Absent";

            // ThrowsAny also accepts subtypes of FileNotFoundException; the exception comes from
            // SaveToTxt before the earlier file is touched.
            Assert.ThrowsAny<FileNotFoundException>(() => importer.SaveToTxt());

            Assert.Equal(before, File.ReadAllText(txt));
        }

        [Fact]
        public void LoadProject_OnAFolderWithoutTender_GivesTheLastError()
        {
            File.Delete(TenderFile);
            // A folder holding only a non-tender XML file is not accepted as a project.
            File.WriteAllText(Path.Combine(ProjectFolder, "notes.xml"), "<notes/>");

            Assert.Null(_engine.LoadProject(ProjectFolder));

            Assert.Contains("Aucun fichier d'appel d'offres", _engine.GetLastError().Message);
        }
    }
}
