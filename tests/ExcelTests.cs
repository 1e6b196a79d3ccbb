/*
 * Tests the vault-check page's export to workbooks and how it opens dropped workbooks, using the
 * Excel interop types ApplicationClass, WorkbookClass and WorksheetClass. Query files are written
 * into a version folder under SQL-Queries. The page runs them against Tresor1 and saves the result
 * to the path given to the save dialog. Read then checks the saved file through the workbook
 * object model, and Entry checks it as raw sheet XML inside the zip package. Dispose deletes the
 * temp folder and the 9999 folder beside the program, which later tests would otherwise find in
 * cboVersion.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using MK_Tools_for_SOLIDWORKS_PDM;
using Application = System.Windows.Forms.Application;
using Xunit;

namespace Tests
{
    /// <summary>Excel exports of the vault check and dropped workbooks, on the Excel stand-in.</summary>
    public class ExcelTests : ProgramTest
    {
        private readonly string folder = Ui.TempFolder();
        /// <summary>
        /// Only one test creates this folder, so Dispose first checks that it exists.
        /// </summary>
        private readonly string version = Path.Combine(Application.StartupPath, "SQL-Queries", "9999");
        /// <summary>
        /// Not readonly, because each test opens the page its own way, some of them without a
        /// database.
        /// </summary>
        private Tresor_Konfigurationspruefung page;

        public override void Dispose()
        {
            Directory.Delete(folder, true);
            if (Directory.Exists(version))
            {
                Directory.Delete(version, true);
            }

            base.Dispose();
        }

        private void OpenPage()
        {
            Connect();
            page = ChooseDatabase();
        }

        /// <summary>Reads a saved workbook back through the stand-in: sheet name, then its cells row by row.</summary>
        private static string[] Read(string path)
        {
            // Open is called by reflection with the full positional argument list, and the result
            // is cast to WorkbookClass to reach List and ActiveSheet.
            var workbook = (WorkbookClass)Ui.Call(new ApplicationClass(), "Open", path, 0, true, 5, "", "", true, 2, "\t", false, false, 0, true, 1, 0);
            // Each sheet becomes "Name: A3=x C3=y ...", with "*" after the name of the active
            // sheet; cells appear in the order the sheet holds them.
            return workbook.List.Select(sheet => sheet.Name + (sheet == workbook.ActiveSheet ? "*" : "") + ": " + string.Join(" ", sheet.Cells.Select(c => WorksheetClass.ColumnName(c.Key.Column) + c.Key.Row + "=" + c.Value))).ToArray();
        }

        [Fact]
        public void FullExportWritesEveryQueryOfTheVersionIntoItsSheet()
        {
            Directory.CreateDirectory(Path.Combine(version, "Daten"));
            // The header line packs the sheet name, start cell and freeze settings. Two files fill
            // sheet Daten, at columns A and C. Kaputt.txt has no start cell, so it is reported as
            // a faulty SQL file, and the others are still saved.
            File.WriteAllText(Path.Combine(version, "Daten", "Dateien.txt"), "--Sheetname=DatenSpaltenStartzeile=A3SpaltenStartzeile=1\r\nSELECT Name FROM Files ORDER BY ID");
            File.WriteAllText(Path.Combine(version, "Daten", "Server.txt"), "--Sheetname=DatenSpaltenStartzeile=C3SpaltenStartzeile=1SpaltenStartzeile=3\r\nSELECT Servername FROM PDMSE_Archive_Servers");
            File.WriteAllText(Path.Combine(version, "Daten", "Kaputt.txt"), "--Sheetname=Kaputt\r\nSELECT 1");
            OpenPage();
            Ui.Get<ComboBox>(page, "cboVersion").SelectedItem = "9999";
            string saved = Path.Combine(folder, "Pruefung.xlsx");
            dialogs.Answer(saved);
            Ui.Click(page, "btnExportToExcel");

            Assert.Equal(2, dialogs.Messages.Count);
            Assert.Matches("^Fehler in der SQL-Datei.*Kaputt.txt$", dialogs.Messages[0]);
            Assert.Equal("Die Datei wurde erfolgreich gespeichert.", dialogs.Messages[1]);
            // Each query writes its header in row 3 and its data from row 4: Dateien gives two
            // rows and Server gives one. The template's Tabelle1 stays active and empty.
            Assert.Equal(new[] { "Daten: A3=Name C3=Servername A4=Teil1.sldprt C4=ARCHIV01 A5=Baugruppe1.sldasm", "Tabelle1*: " }, Read(saved));
            // The freeze parts 1 and 3 from Server.txt become xSplit 1 and ySplit 3, so everything
            // above and left of B4 is frozen. The autofilter spans the header row A3:C3 of both
            // queries.
            Assert.Contains("<pane xSplit=\"1\" ySplit=\"3\" topLeftCell=\"B4\" state=\"frozen\"", Entry(saved, "xl/worksheets/sheet1.xml"));
            Assert.Contains("<autoFilter ref=\"A3:C3\"", Entry(saved, "xl/worksheets/sheet1.xml"));
        }

        private static string Entry(string path, string name)
        {
            // Opens the saved .xlsx as a zip package and returns the text of one named part.
            using (var zip = System.IO.Compression.ZipFile.OpenRead(path))
            using (var reader = new StreamReader(zip.GetEntry(name).Open()))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void FullExportNeedsADatabaseAndTheTemplate()
        {
            Connect();
            // No database has been chosen, so the export stops with the first message. Calling
            // WriteTableToExcelSheet directly with a missing path reports that the file was not
            // found.
            page = Open<Tresor_Konfigurationspruefung>("tsTresorpruefung", "tresor_Konfigurationspruefung");
            Ui.Click(page, "btnExportToExcel");
            page.WriteTableToExcelSheet(Path.Combine(folder, "fehlt.xlsx"));
            Assert.Equal(new[] { "Keine Datenbank fürDatenbank ausgewählt !!!", "Excel-File " + Path.Combine(folder, "fehlt.xlsx") + " nicht gefunden!" }, dialogs.Messages);
        }

        [Fact]
        public void SingleExportSavesOneSheetOrIsDiscarded()
        {
            OpenPage();
            TreeView tree = Ui.Get<TreeView>(page, "trvSQLQueries");
            // Shipped queries sit two levels down, below their version node under the first root.
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == "Archivserver");
            string saved = Path.Combine(folder, "Archivserver.xlsx");
            // The first save dialog gets the path and the second gets null. The second click is
            // therefore discarded, leaving one file and one success message.
            dialogs.Answer(saved, null);
            Ui.Call(page, "abfrageAnExcelÜbertragenToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Call(page, "abfrageAnExcelÜbertragenToolStripMenuItem_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "Archivserver*: A1=Servername B1=ArchiveRootpath C1=ServerPort D1=Vaultname A2=ARCHIV01 B2=Tresor1\\Archiv C2=3030 D2=Tresor1" }, Read(saved));
            Assert.Equal(new[] { "Die Datei wurde erfolgreich gespeichert." }, dialogs.Messages);
            Assert.Single(Directory.GetFiles(folder));
        }

        [Fact]
        public void DroppedFilesOpenOnTabelle1OrShowTheError()
        {
            page = Open<Tresor_Konfigurationspruefung>("tsTresorpruefung", "tresor_Konfigurationspruefung");
            string template = Path.Combine(Application.StartupPath, "PDM Tresorprüfung_Server.xlsx");
            string other = Path.Combine(folder, "Andere.xlsx");
            var workbook = (WorkbookClass)Ui.Call(new ApplicationClass(), "Add", new object[] { null });
            workbook.List[0].Name = "Blatt";
            // The seventh SaveAs parameter is an enum, so its value is built by reflection from
            // that parameter's type instead of naming the enum.
            Type accessMode = typeof(WorkbookClass).GetMethod("SaveAs").GetParameters()[6].ParameterType;
            Ui.Call(workbook, "SaveAs", other, null, null, null, null, null, Enum.ToObject(accessMode, 1), null, null, null, null, null);
            string text = Path.Combine(folder, "Text.xlsx");
            // A text file with an .xlsx name, which cannot be opened as a workbook.
            File.WriteAllText(text, "kein Arbeitsbuch");

            // Dropping the program's own template opens it on Tabelle1 without any message.
            Ui.Call(page, "Tresorpruefung_DragDrop", page, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { template }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            Assert.Equal("Tabelle1", ((WorkbookClass)Ui.Get<object>(page, "_xlWorkBook")).ActiveSheet.Name);
            Assert.Empty(dialogs.Messages);

            // Both files of one drop are handled in order. The workbook without Tabelle1 gets the
            // sheet-name message, and the text file gets the open error.
            Ui.Call(page, "Tresorpruefung_DragDrop", page, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { other, text }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            Assert.StartsWith("Der Arbeitsblattname der Datei:" + Environment.NewLine + other, dialogs.Messages[0]);
            Assert.StartsWith("Fehler beim Öffnen der Datei:" + Environment.NewLine + text, dialogs.Messages[1]);
        }

        [Theory]
        [InlineData("--Sheetname=ArtikelSpaltenStartzeile=A3", new[] { "Artikel", "A3" })]
        [InlineData("Sheetname=ArtikelSpaltenStartzeile=A3SpaltenStartzeile=2SpaltenStartzeile=1", new[] { "Artikel", "A3", "2", "1" })]
        public void TheHeaderLineIsSplitIntoSheetStartCellAndFreezeSettings(string header, string[] parts)
        {
            string file = Path.Combine(folder, "Abfrage.txt");
            File.WriteAllText(file, header + "\r\nSELECT 1");
            Assert.Equal(parts, (string[])Ui.Call(new Tresor_Konfigurationspruefung(), "ReadFirstLineSQLFile", new FileInfo(file)));
        }

        [Fact]
        public void CompanyNamesAreCutToFileNameCharacters()
        {
            // The slash and the spaces are removed, while letters and the dot stay.
            Assert.Equal("ABCo.", Ui.Call(new Tresor_Konfigurationspruefung(), "AdjustPath", "A/B Co."));
        }
    }
}
