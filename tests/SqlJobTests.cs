/*
 * Runs the program's SQL jobs against the database that SqlStandIn serves, and defines
 * ProgramTest, the base class for the tests that need such a server. ProgramTest clears the stored
 * settings, starts the dialog recorder and Main, and offers Connect, Open and ChooseDatabase.
 * Tests call these in that order because the pages take the connection from Einstellungen and the
 * database from the vault-check page. SqlJobTests then clicks nodes in the query tree, reads and
 * filters the grid, and imports and deletes user queries, checking the results and the messages
 * shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MK_Tools_for_SOLIDWORKS_PDM;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A test of the program as it starts: the SQL Server stand-in, the dialog answerer, and Main
    /// started from empty settings.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        /// <summary>
        /// A field initializer, so it runs before the constructor clears the settings and starts
        /// Main.
        /// </summary>
        protected readonly SqlStandIn sql = new SqlStandIn();
        protected readonly Dialogs dialogs;
        protected readonly Main main;

        protected ProgramTest()
        {
            // Clearing first makes each test start from the defaults instead of whatever an
            // earlier test saved.
            Ui.ClearSettings();
            dialogs = new Dialogs();
            main = Ui.StartMain();
        }

        public virtual void Dispose()
        {
            // Disposed in reverse order of creation: Main, then the dialog recorder, then the SQL
            // server.
            main.Dispose();
            dialogs.Dispose();
            sql.Dispose();
        }

        /// <summary>Enters server, user and password on the Einstellungen page.</summary>
        protected Einstellungen Connect(string password = SqlStandIn.Password)
        {
            Einstellungen settings = Open<Einstellungen>("tsEinstellungen", "einstellungen");
            settings.cboServer.Text = sql.Server;
            settings.txtSQLUser.Text = SqlStandIn.User;
            settings.txtSQLPass.Text = password;
            // Leaving the password box is simulated after typing, as the form gets no real focus
            // changes here.
            Ui.Call(settings, "txtSQLPass_Leave", settings.txtSQLPass, EventArgs.Empty);
            return settings;
        }

        /// <summary>Clicks a toolbar button and returns the page it shows.</summary>
        protected T Open<T>(string button, string page)
        {
            Ui.Get<ToolStripButton>(main, button).PerformClick();
            // DoEvents lets window messages queued by the click run before the page is read.
            Application.DoEvents();
            return Ui.Get<T>(main, page);
        }

        /// <summary>Chooses the vault database on the Tresor page, as the other pages take it from there.</summary>
        protected Tresor_Konfigurationspruefung ChooseDatabase()
        {
            var page = Open<Tresor_Konfigurationspruefung>("tsTresorpruefung", "tresor_Konfigurationspruefung");
            // The drop-down handler fills cboDatabase with vault databases, and selecting Tresor1
            // sets the database the other pages use.
            Ui.Call(page, "cboDatabase_DropDown", page.cboDatabase, EventArgs.Empty);
            page.cboDatabase.SelectedItem = "Tresor1";
            return page;
        }
    }

    /// <summary>The jobs that run on the vault database, against the SQL Server stand-in.</summary>
    public class SqlJobTests : ProgramTest
    {
        private TreeNode Query(Tresor_Konfigurationspruefung page, string name, MouseButtons button = MouseButtons.Left)
        {
            TreeView tree = Ui.Get<TreeView>(page, "trvSQLQueries");
            // Searches the children and grandchildren of every root, so user queries one level
            // down and version queries two levels down are both found; First throws if none
            // matches.
            TreeNode node = tree.Nodes.Cast<TreeNode>().SelectMany(root => root.Nodes.Cast<TreeNode>().Concat(root.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()))).First(n => n.Text == name);
            tree.SelectedNode = node;
            // Selecting the node and raising the click handler runs the query into dgvTest, while
            // a right click prepares the context menu instead.
            Ui.Call(page, "trvSQLQueries_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(node, button, 1, 0, 0));
            return node;
        }

        private static object[] Column(Tresor_Konfigurationspruefung page, string name)
        {
            // Cells are looked up by column name, so aliases such as "Benutzer Name" work.
            return page.dgvTest.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[name].Value).ToArray();
        }

        [Fact]
        public void ConnectionTestOpensTheVariablenDatabase()
        {
            Ui.Click(Connect(), "btnConnectionTest");
            Assert.Equal("Die Verbindung wurde hergestellt und die Datenbank geöffnet.", dialogs.Messages.Single());
        }

        [Fact]
        public void ConnectionTestWithAWrongPasswordShowsTheLoginError()
        {
            Ui.Click(Connect("falsch"), "btnConnectionTest");
            Assert.StartsWith("SQL-Datenbankfehler: Login failed for user 'sa'.", dialogs.Messages.Single());
        }

        [Fact]
        public void VaultCheckListsVaultDatabasesRunsFiltersAndReloadsAQuery()
        {
            // Adds a second archive server row and a database Andere that has a Setup table but
            // not the vault tables, so the drop-down must still list only Tresor1.
            sql.Execute("Tresor1", "INSERT INTO PDMSE_Archive_Servers (Servername, ArchiveRootpath, ServerPort, Vaultname) VALUES ('BACKUP02', 'Tresor1\\Backup', 3031, 'Tresor1')");
            File.WriteAllBytes(Path.Combine(sql.Folder, "Andere.db"), new byte[0]);
            sql.Execute("Andere", "CREATE TABLE Setup (Vaultname TEXT)");
            Connect();
            var page = Open<Tresor_Konfigurationspruefung>("tsTresorpruefung", "tresor_Konfigurationspruefung");

            Ui.Call(page, "cboDatabase_DropDown", page.cboDatabase, EventArgs.Empty);
            Assert.Equal(new[] { "Tresor1" }, page.cboDatabase.Items.Cast<string>());
            page.cboDatabase.SelectedIndex = 0;
            // Selecting the database fills cboVault with the vault name read from it.
            Assert.Equal("Tresor1", page.cboVault.Text);

            Query(page, "Archivserver");
            Assert.Equal(new[] { "ARCHIV01", "BACKUP02" }, Column(page, "Servername"));

            var columns = Ui.Get<ComboBox>(page, "cboColumnsDGV");
            var filter = Ui.Get<ComboBox>(page, "cboFiltertext");
            columns.SelectedItem = "ArchiveRootpath";
            // Choosing a column fills the filter list with that column's values and enables the
            // filter box and the search button.
            Assert.Equal(new[] { "Tresor1\\Archiv", "Tresor1\\Backup" }, filter.Items.Cast<string>());
            Assert.True(filter.Enabled && Ui.Get<Button>(page, "btnSearch").Enabled);

            // A partial text match is enough: "Back" keeps only the row whose path is
            // Tresor1\Backup.
            filter.Text = "Back";
            Ui.Click(page, "btnSearch");
            Assert.Equal(new[] { "BACKUP02" }, Column(page, "Servername"));
            Ui.Click(page, "btnDeleteFilter");
            Assert.Equal(2, page.dgvTest.Rows.Count);

            // A numeric column can be filtered too: 3031 keeps BACKUP02, and 9999 leaves no row.
            columns.SelectedItem = "ServerPort";
            filter.Text = "3031";
            Ui.Click(page, "btnSearch");
            Assert.Equal(new[] { "BACKUP02" }, Column(page, "Servername"));
            filter.Text = "9999";
            Ui.Click(page, "btnSearch");
            Assert.Empty(Column(page, "Servername"));
            // Row index -1 means a double-click on the header; on an empty grid it must not raise
            // any message.
            Ui.Call(page, "dgvTest_CellMouseDoubleClick", page.dgvTest, new DataGridViewCellMouseEventArgs(0, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
            Assert.Empty(dialogs.Messages);
        }

        [Fact]
        public void VaultCheckImportsRunsFiltersAndDeletesAUserQuery()
        {
            string file = Path.Combine(Ui.TempFolder(), "Eigene Abfrage.txt");
            // The header names the sheet, and the query gives Name an alias that contains a space.
            File.WriteAllText(file, "--Sheetname=EigeneSpaltenStartzeile=A1\r\nSELECT Name AS [Benutzer Name] FROM Users");
            sql.Execute("Tresor1", "INSERT INTO Users (Name) VALUES ('Gast')");
            Connect();
            var page = ChooseDatabase();
            // Import copies the chosen file into User-Queries beside the program, and the tree
            // shows it under its file name without .txt.
            dialogs.Answer(file);
            Ui.Call(page, "abfrageImportierenToolStripMenuItem_Click", null, EventArgs.Empty);

            string copy = Path.Combine(Application.StartupPath, "User-Queries", "Eigene Abfrage.txt");
            Assert.True(File.Exists(copy));
            Query(page, "Eigene Abfrage");
            Assert.Equal(new[] { "Admin", "Gast" }, Column(page, "Benutzer Name"));
            Ui.Get<ComboBox>(page, "cboColumnsDGV").SelectedItem = "Benutzer Name";
            Ui.Get<ComboBox>(page, "cboFiltertext").Text = "Ga";
            Ui.Click(page, "btnSearch");
            Assert.Equal(new[] { "Gast" }, Column(page, "Benutzer Name"));
            // A right click on a user query makes the delete item available, and Yes confirms the
            // deletion, which removes both the copy and the tree node.
            Query(page, "Eigene Abfrage", MouseButtons.Right);
            Assert.True(Ui.Get<ToolStripMenuItem>(page, "abfrageLöschenToolStripMenuItem").Available);
            dialogs.Answer(DialogResult.Yes);
            Ui.Call(page, "abfrageLöschenToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("Abfrage Eigene Abfrage wirklich löschen?", dialogs.Messages.Single());

            Assert.False(File.Exists(copy));
            Assert.DoesNotContain(Ui.Get<TreeView>(page, "trvSQLQueries").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()), n => n.Text == "Eigene Abfrage");

            // A query directly under SQL-Queries is deleted from its own folder, not from User-Queries.
            string shipped = Path.Combine(Application.StartupPath, "SQL-Queries", "2024", "Eigene Abfrage.txt");
            File.Copy(file, shipped);
            // The file answer goes to the import and Yes goes to the delete question that follows.
            dialogs.Answer(file, DialogResult.Yes);
            Ui.Call(page, "abfrageImportierenToolStripMenuItem_Click", null, EventArgs.Empty);
            Query(page, "Eigene Abfrage", MouseButtons.Right);
            Ui.Call(page, "abfrageLöschenToolStripMenuItem_Click", null, EventArgs.Empty);
            // The result is read before cleanup, so the shipped file is removed even when the
            // assertion fails. The User-Queries copy must still exist afterwards and is deleted
            // last.
            bool shippedLeft = File.Exists(shipped);
            File.Delete(shipped);
            Assert.False(shippedLeft);
            Assert.True(File.Exists(copy));
            File.Delete(copy);
        }

        [Fact]
        public void OnlyVaultDatabasesPassTheTableCheckAndAnEmptyNameIsTheDefaultDatabase()
        {
            Connect();
            // The table check tells vault databases from others such as Variablen, and an empty
            // name checks the default database, which exists.
            var f = new Funktionen();
            Assert.True(f.SQLPDMTableCheck("Tresor1"));
            Assert.False(f.SQLPDMTableCheck("Variablen"));
            Assert.True(f.SQLCheckDatabaseExists(""));
            Assert.False(f.SQLCheckDatabaseExists("Fehlt"));
            Assert.Empty(dialogs.Messages);
        }

        [Fact]
        public void RunningAQueryWithoutADatabaseShowsTheProgramsMessage()
        {
            Connect();
            // No database has been chosen here, so clicking a query only shows the message and
            // runs nothing.
            var page = Open<Tresor_Konfigurationspruefung>("tsTresorpruefung", "tresor_Konfigurationspruefung");
            Query(page, "Archivserver");
            Assert.Equal("Keine Datenbank fürDatenbank ausgewählt !!!", dialogs.Messages.Single());
        }
    }
}
