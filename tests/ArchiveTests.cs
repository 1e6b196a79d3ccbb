/*
 * Drives the archive restore page against the sample vault that SqlStandIn serves. The constructor
 * writes an Archiv entry for Tresor1 into the machine registry, pointing at a fresh temp folder,
 * and lists it under the vault names. Only after that does it connect, choose the database and
 * open the page, so the page finds the entry when it loads. Each test sets fields on the form and
 * clicks Start, then checks the database rows, registry values, folders, files and messages that
 * result. Dispose removes the whole WOW6432Node subtree and the temp folder, so no registry state
 * carries over to the next test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using MK_Tools_for_SOLIDWORKS_PDM;
using Xunit;

namespace Tests
{
    /// <summary>Archivstruktur wiederherstellen, on the sample vault of the SQL Server stand-in.</summary>
    public class ArchiveTests : ProgramTest
    {
        /// <summary>
        /// Registry path below HKEY_LOCAL_MACHINE where vault names and their archive subkeys live;
        /// the tests both write entries here and read the page's results back from here.
        /// </summary>
        private const string VaultNames = @"SOFTWARE\WOW6432Node\Solidworks PDM WGCL\Vault names";
        private readonly string root = Ui.TempFolder();
        private readonly Archivstruktur_wiederherstellen page;

        public ArchiveTests()
        {
            // The default value of the Archiv subkey holds the archive root path, which the page
            // shows in txtArchiveRootPath once an archive server is chosen.
            using (RegistryKey archive = Registry.LocalMachine.CreateSubKey(VaultNames + @"\Tresor1\Archiv"))
            {
                archive.SetValue("", root);
            }

            Registry.LocalMachine.OpenSubKey(VaultNames, true).SetValue("", new[] { @"Tresor1\Archiv" }, RegistryValueKind.MultiString);

            // Connection first, then the database on the vault-check page, because the other pages
            // take the database from there.
            Connect();
            ChooseDatabase();
            page = Open<Archivstruktur_wiederherstellen>("tsArchivstrukturwiederherstellen", "archivstruktur_Wiederherstellen");
        }

        public override void Dispose()
        {
            // The whole WOW6432Node tree goes, not only VaultNames, because Start also writes the
            // port under the General key; false suppresses the error if the tree is already gone.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\WOW6432Node", false);
            Directory.Delete(root, true);
            base.Dispose();
        }

        /// <summary>
        /// Reads a non-public control of the page by its field name.
        /// </summary>
        private T Field<T>(string name)
        {
            return Ui.Get<T>(page, name);
        }

        [Fact]
        public void PreselectedVaultIsReadAndStartUpdatesDatabaseRegistryAndFolders()
        {
            // Before anything is typed, the sample vault already supplies the vault name, port
            // 3030 and the ARCHIV01 server.
            Assert.Equal("Tresor1", page.cboDatabase.Text);
            Assert.Equal("Tresor1", Field<TextBox>("txtTresorname").Text);
            Assert.Equal("3030", Field<TextBox>("txtPort").Text);
            ComboBox server = Field<ComboBox>("cboArchiveServer");
            Assert.Contains("ARCHIV01", server.Items.Cast<string>());
            server.SelectedItem = "ARCHIV01";
            Assert.Equal(root, Field<TextBox>("txtArchiveRootPath").Text);

            // An empty .db file in sql.Folder adds a database named Tresor2, and the script gives
            // it its own vault name and VaultID. Choosing Tresor2 must therefore show ZWEITE-ID,
            // which proves the lookup reads the chosen database. Resetting the selection to ""
            // keeps the following Start on Tresor1.
            File.WriteAllBytes(Path.Combine(sql.Folder, "Tresor2.db"), new byte[0]);
            sql.Execute("Tresor2", File.ReadAllText(Ui.Repo("stubs/SqlServer/sample-vault.sql")) + "UPDATE Setup SET Vaultname = 'Tresor2', VaultID = 'ZWEITE-ID';");
            ComboBox target = Field<ComboBox>("cbonewvault");
            target.Items.AddRange(new object[] { "", "Tresor2" });
            target.SelectedItem = "Tresor2";
            Assert.Equal("ZWEITE-ID", Field<TextBox>("txtnewvaultid").Text);
            target.SelectedItem = "";

            Field<TextBox>("txtPort").Text = "3031";
            Field<TextBox>("txtLocalView").Text = "/tmp/Ansicht";
            // With all four switches on, one Start writes the database, the archive registry
            // entry, the vault view and the folders.
            page.chkUpdateDatabase.Checked = page.chkRegistryUpdateArchive.Checked = page.chkUpdateVaultView.Checked = page.chkArchiveFolder.Checked = true;
            Ui.Click(page, "btnStart");

            Assert.Equal("Vorgang erfogreich abgeschlossen!", dialogs.Messages.Single());
            // The VaultID in Databases is left as it was, while Files take the new server and port
            // 3031, and ArchiveRootpath keeps the relative form Tresor1\Archiv.
            Assert.Equal("5A1B2C3D-0000-4000-8000-000000000001", sql.Query("Tresor1", "SELECT VaultID FROM Databases").Rows[0][0]);
            Assert.Equal(new object[] { "ARCHIV01", "3031" }, sql.Query("Tresor1", "SELECT DISTINCT ArchiveServer, FilesystemPort FROM Files").Rows[0].ItemArray);
            Assert.Equal("Tresor1\\Archiv", sql.Query("Tresor1", "SELECT ArchiveRootpath FROM PDMSE_Archive_Servers").Rows[0][0]);
            Assert.Equal("Tresor1", Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + VaultNames + @"\Tresor1", "DatabaseName", null));
            Assert.Equal(root + @"\Tresor1\_Models", Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + VaultNames + @"\Tresor1\Folders", "Folders_Models", null));
            // The port is compared with the int 3031, so it is stored as a number, not as text.
            Assert.Equal(3031, Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Solidworks\Solidworks PDM\General\Tresor1", "ServerPort", null));
            Assert.True(Directory.Exists(Path.Combine(root, "Tresor1", "_CVS", "TRACECACHE")));
            Assert.True(Directory.Exists(Path.Combine(root, "Datenarchiv", "Tresor1", "VersionHistory")));

            // A plain file named Datei becomes the archive root, so every folder below it must
            // fail. Selecting the server again makes the page reread the registry value.
            string blocked = Path.Combine(root, "Datei");
            File.WriteAllText(blocked, "");
            Registry.LocalMachine.OpenSubKey(VaultNames + @"\Tresor1\Archiv", true).SetValue("", blocked);
            server.SelectedItem = "ARCHIV01";
            Assert.Equal(blocked, Field<TextBox>("txtArchiveRootPath").Text);
            // Only the folder switch stays on. The messages after the first success message
            // therefore come only from folder creation: one per failed folder, then a closing
            // warning.
            page.chkUpdateDatabase.Checked = page.chkRegistryUpdateArchive.Checked = page.chkUpdateVaultView.Checked = false;
            Ui.Click(page, "btnStart");
            Assert.Equal(new[] { "Ordner wurde nicht erstellt: " + blocked + @"\Tresor1\_COMMONFILES", "Ordner wurde nicht erstellt: " + blocked + @"\Datenarchiv\Tresor1\VersionHistory", "Einige Einstellungen wurden _nicht_ korrekt angepasst bzw. erstellt!" }, dialogs.Messages.Skip(1));
        }

        [Fact]
        public void ARootPathFromTheRegistryIsReadFromTheChosenEntry()
        {
            // A second entry, Zweites, beside Archiv gives cboArchiveRootPathDB two entries to
            // choose from.
            string second = Ui.TempFolder();
            using (RegistryKey archive = Registry.LocalMachine.CreateSubKey(VaultNames + @"\Tresor1\Zweites"))
            {
                archive.SetValue("", second);
            }

            // Choosing this machine's name, not ARCHIV01, is what makes the page offer the
            // registry entries.
            Field<ComboBox>("cboArchiveServer").SelectedItem = Environment.MachineName;
            ComboBox entries = Field<ComboBox>("cboArchiveRootPathDB");
            Assert.Equal(2, entries.Items.Count);
            entries.SelectedIndex = 1;
            // The expected path is read from the key named by the selected item, so the check
            // holds in whatever order the page lists the entries.
            Assert.Equal(Registry.LocalMachine.OpenSubKey(VaultNames + @"\" + entries.Items[1]).GetValue(""), Field<TextBox>("txtArchiveRootPath").Text);
            Directory.Delete(second);
        }

        [Fact]
        public void StartWritesTheCacheFileAndTheClientRegFileBesideIt()
        {
            Field<ComboBox>("cboArchiveServer").SelectedItem = "ARCHIV01";
            Field<TextBox>("txtLocalView").Text = "/tmp/Ansicht";
            page.chkCVS.Checked = page.chkRegClient.Checked = true;
            // The save-dialog answer decides where the cache file goes, and the .reg file is
            // written beside it under a name built from the vault.
            string cache = Path.Combine(root, "User Settings_Tresor1.cache");
            dialogs.Answer(cache);
            Ui.Click(page, "btnStart");

            Assert.Contains("ServerPort=3030", File.ReadAllLines(cache));
            Assert.Contains("RemoteServer=ARCHIV01\\PDMWorks Enterprise", File.ReadAllLines(Path.Combine(root, "Client_Vault_Tresor1.reg")));
            Assert.Equal("Vorgang erfogreich abgeschlossen!", dialogs.Messages.Single());

            // Answering with a path in another folder moves both files there, and the .reg file
            // keeps its fixed name.
            string renamed = Path.Combine(Ui.TempFolder(), "Eigene.cache"), reg = Path.Combine(root, "Gefragt.reg");
            dialogs.Answer(renamed);
            Ui.Click(page, "btnStart");
            Assert.Contains("ServerPort=3030", File.ReadAllLines(renamed));
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(renamed), "Client_Vault_Tresor1.reg")));
            Directory.Delete(Path.GetDirectoryName(renamed), true);

            // The cache dialog gets a null answer and the following dialog gets reg, so the client
            // .reg file is written to that path.
            dialogs.Answer(null, reg);
            Ui.Click(page, "btnStart");
            Assert.Contains("RemoteServer=ARCHIV01\\PDMWorks Enterprise", File.ReadAllLines(reg));
        }

        [Fact]
        public void ThePagesOwnDatabaseListSendsTheBareNameAndGetsSqlServersError()
        {
            // Calls the page's own drop-down handler. It sends sys.databases as a bare name, which
            // the server answers with a stored procedure error, and the list stays empty.
            Ui.Call(page, "cboDatabase_DropDown", page.cboDatabase, EventArgs.Empty);
            Assert.StartsWith("SQL-Datenbankfehler: Could not find stored procedure 'sys.databases'.", dialogs.Messages.Single());
            Assert.Empty(page.cboDatabase.Items);
        }

        [Fact]
        public void AnEmptyRequiredFieldStopsStart()
        {
            // Only the database switch is on and no archive server is chosen, so Start stops at
            // the required-field check for Archiv-Servername.
            page.chkUpdateDatabase.Checked = true;
            Ui.Click(page, "btnStart");
            Assert.Equal("Nicht alle benötigten Felder sind ausgefüllt. Bitte geben Sie einen Wert für die Einstellung: Archiv-Servername* an.", dialogs.Messages.Single());
        }
    }
}
