/*
 * Loads tender XML files from the data folder beside the test assembly into Project trees and
 * checks their fields, item types and nesting. It then writes quantity and unit-price changes back
 * and reads the result again. Read takes either a data file name or a stream, so altered copies of
 * a file's text, built with Text, go through the same deserializer. Read errors surface as
 * ZalvatroException, with the cause as the inner exception. The V1.0 update test also checks a
 * companion det.cnf file in the folder given to GetUpdater.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Lorsatro.Zalvatro;
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml;
using Xunit;

namespace Tests.Zalvatro
{
    /// <summary>
    /// Tender files (tests/data/Zalvatro) read by XmlProjectSerializer and updated by
    /// XmlProjectUpdater, as the processing engine loads and exports them.
    /// </summary>
    public class TenderFileTests
    {
        private static string DataPath(string name)
        {
            // Resolved against the app domain's base directory, so the data files must be copied
            // to the output folder.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Zalvatro", name);
        }

        private static Project Read(Stream stream)
        {
            return new XmlProjectSerializer().Deserialize(stream);
        }

        private static Project Read(string name)
        {
            using (var stream = File.OpenRead(DataPath(name)))
            {
                return Read(stream);
            }
        }

        private static MemoryStream Text(string text)
        {
            // Encodes as UTF-8 so that the accented text of the data survives the trip to a
            // stream.
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }

        [Fact]
        public void ReadV11_GivesContractAndBillOfQuantityTree()
        {
            Project project = Read("tender_v11.xml");

            Assert.Equal("LOT01", project.Name);
            Assert.Equal(new Version(1, 1), project.Version);
            Assert.Equal("AO-2024-017", project.Contract.Reference);
            Assert.Equal("Groupe scolaire", project.Contract.Purpose);
            Assert.Equal("Mairie de Lyon", project.Contract.Contractor.Name);
            Assert.Empty(project.Contract.Lots); // V1 files carry no lot element

            BillOfQuantity boq = project.BillOfQuantity;
            Assert.Equal("Lot 01 - Gros oeuvre", boq.Title);
            // Compared to 6 decimal places because the rate is a floating-point value.
            Assert.Equal(20, boq.Properties.VatRate, 6);
            Assert.Equal(new[] { "Voir CCTP 2.1" }, boq.Comments);

            var roots = boq.RootItem.WorkItems;
            Assert.Equal(2, roots.Count);
            var chapter = Assert.IsType<ChapterItem>(roots[0]);
            Assert.Equal("Gros oeuvre", chapter.Designation);
            var subChapter = Assert.IsType<ChapterItem>(chapter.WorkItems[0]);
            Assert.Equal("1.1", subChapter.PriceNumber);
            var amount = Assert.IsType<AmountItem>(chapter.WorkItems[1]);
            Assert.Equal(AmountType.SousTotal, amount.SubType);
            Assert.Equal(850, amount.Amount.ValueAsDouble);

            var price = Assert.IsType<PriceItem>(subChapter.WorkItems[0]);
            Assert.Equal("P@1.1.1", price.SourceId);
            Assert.Equal("Béton de propreté", price.Designation);
            Assert.Equal("1.1.1", price.PriceNumber);
            Assert.Equal("m3", price.Unit);
            Assert.Equal(12.5, price.Quantity.ValueAsDouble);
            Assert.Equal(0, price.UnitPrice.ValueAsDouble);
            RowMarking marking = price.Markings.Single();
            Assert.Equal(DocumentType.Specification, marking.Document.Type);
            Assert.Equal(3, marking.PageNum);

            Assert.IsType<CommentItem>(subChapter.WorkItems[1]);
            // The literal unit-price formula gives the value and keeps the price normal in V1.1.
            var formulaPrice = Assert.IsType<PriceItem>(subChapter.WorkItems[2]);
            Assert.True(formulaPrice.UnitPrice.IsFormula);
            Assert.Equal(850, formulaPrice.UnitPrice.ValueAsDouble);
            Assert.Equal(PriceType.Normal, formulaPrice.SubType);

            // The level-0 price lands in the synthetic chapter, after the level 1 items.
            var level0 = Assert.IsType<ChapterLevel0Item>(roots[1]);
            Assert.Equal("Nettoyage", level0.WorkItems.Single().Designation);
        }

        [Fact]
        public void ReadV10_NormalPriceWithLiteralUnitPriceFormulaBecomesFixed()
        {
            Project project = Read("tender_v10.xml");

            Assert.Equal(new Version(1, 0), project.Version);
            // The V1.0 file has a single root chapter whose items are all prices; Cast throws if
            // any of them is not.
            var prices = ((ChapterItem)project.BillOfQuantity.RootItem.WorkItems.Single()).WorkItems.Cast<PriceItem>().ToList();
            // The first price has a literal unit-price formula and becomes Fixed, whereas the same
            // case stays Normal in the V1.1 test.
            Assert.Equal(PriceType.Fixed, prices[0].SubType);
            Assert.Equal(PriceType.Normal, prices[1].SubType);
            Assert.Equal(240, prices[0].Quantity.ValueAsDouble);
        }

        [Fact]
        public void Read_UnknownVersionOrBrokenFile_IsRefused()
        {
            // Each case changes the valid V1.1 text in one place only, so a refusal can come only
            // from that change.
            string text = File.ReadAllText(DataPath("tender_v11.xml"));

            // The changed version attribute closes the processing instruction. The inner exception
            // names the unsupported version.
            var unknown = Assert.Throws<ZalvatroException>(() => Read(Text(text.Replace("version=\"1.1\"?>", "version=\"2.0\"?>"))));
            Assert.IsType<ZalvatroException>(unknown.InnerException);
            Assert.Contains("2.0", unknown.InnerException.Message);

            // Cutting the text in half leaves elements unclosed, which the XML reader rejects.
            var broken = Assert.Throws<ZalvatroException>(() => Read(Text(text.Substring(0, text.Length / 2))));
            Assert.IsAssignableFrom<XmlException>(broken.InnerException);

            // A level 4 row with no level 3 group above it cannot be placed in the tree.
            var level = Assert.Throws<ZalvatroException>(() => Read(Text(text.Replace("sc:Name=\"1.1\" sc:Level=\"2\"", "sc:Name=\"1.1\" sc:Level=\"4\""))));
            // The message names the id of the row that cannot be placed.
            Assert.Contains("C@1.1", level.InnerException.Message);
        }

        [Fact]
        public void UpdateV11_WritesQuantityAndUnitPriceThatReadBack()
        {
            var output = new MemoryStream();
            using (var input = File.OpenRead(DataPath("tender_v11.xml")))
            {
                // Takes the project name, the file stream and a folder. The V1.0 test shows that
                // this folder is where the name-plus-det.cnf file is updated.
                var updater = new XmlProjectUpdater().GetUpdater("LOT01", input, Path.GetTempPath());
                updater.UpdateQuantity("P@1.1.1", 20);
                updater.UpdateUnitPrice("P@1.1.1", 35.5);
                Assert.True(updater.Modified);
                updater.WriteTo(output);
            }

            // The written stream is rewound twice: once for the XPath check and once for reading
            // the project back.
            output.Position = 0;
            var doc = new XmlDocument();
            doc.Load(output);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            ns.AddNamespace("sc", "http://www.zalvatro.com/scribe");
            // Both cells are marked printable and opaque (white background).
            Assert.Equal(2, doc.SelectNodes("//ss:Cell[sc:iCell/@sc:iPrint='1' and sc:iCell/sc:iFont/@sc:BackColor='16777215']", ns).Count);

            output.Position = 0;
            Project project = Read(output);
            // Follows the same path as the read test: the first chapter, its sub-chapter 1.1, then
            // that sub-chapter's first price.
            var chapter = (ChapterItem)((ChapterItem)project.BillOfQuantity.RootItem.WorkItems[0]).WorkItems[0];
            var price = (PriceItem)chapter.WorkItems[0];
            Assert.Equal(20, price.Quantity.ValueAsDouble);
            Assert.Equal(35.5, price.UnitPrice.ValueAsDouble);
        }

        [Fact]
        public void UpdateV10_QuantityFlagsTheRowPrintableInDetCnf()
        {
            string dir = Path.Combine(Path.GetTempPath(), "zalvatro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string cnf = Path.Combine(dir, "LOT02det.cnf");
                // One row keyed by price number 1.2 with a quantity suffix, whose last field is 0.
                // Encoding.Default is used for both writing and reading, so the accented bytes
                // match.
                File.WriteAllText(cnf, "c7=x|1.2_Qté|a|b|c|d|e|f|g|h|i|j|k|l|m|n|o|0\n", Encoding.Default);
                using (var input = File.OpenRead(DataPath("tender_v10.xml")))
                {
                    var updater = new XmlProjectUpdater().GetUpdater("LOT02", input, dir);
                    // V1.0 rows are addressed as P@ plus the price number, here 1.2.
                    updater.UpdateQuantity("P@1.2", 95);
                    updater.WriteTo(new MemoryStream());
                }

                // Only the last field changes, from 0 to -1; the rest of the line is written back
                // as it was.
                Assert.Equal("c7=x|1.2_Qté|a|b|c|d|e|f|g|h|i|j|k|l|m|n|o|-1\n", File.ReadAllText(cnf, Encoding.Default));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
