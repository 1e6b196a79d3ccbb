/*
 * Tests the pages that read vault Tresor1 from the sample vault and its SQL database on the test
 * server. The constructor calls Connect and then writes HKLM values that point Tresor1 at
 * sql.Server and database Tresor1. Dispose removes both the 64-bit and the Wow6432Node trees
 * before the base cleanup. Pages are opened through their toolbar buttons with Open and driven by
 * setting control values or calling handlers through Ui. Results are checked through control text,
 * the message texts kept by dialogs, and SQL queries on the tables the pages write.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using MK_Tools_for_SOLIDWORKS_PDM;
using Xunit;

namespace Tests
{
    /// <summary>The pages that take the vault from the PDM client stand-in (stubs/EPDM/sample-vault.xml).</summary>
    public class VaultTests : ProgramTest
    {
        /// <summary>
        /// Root key under HKLM; the test vault's values go in its SPSConfig\Vaults\Tresor1 subkey.
        /// </summary>
        private const string SpsConfig = @"SOFTWARE\Pritenor";

        public VaultTests()
        {
            // Connect is called first; the values below read sql.Server.
            Connect();
            using (RegistryKey vault = Registry.LocalMachine.CreateSubKey(SpsConfig + @"\SPSConfig\Vaults\Tresor1"))
            {
                vault.SetValue("SQLServername", sql.Server);
                vault.SetValue("SQLDatenbankname", "Tresor1");
            }
        }

        public override void Dispose()
        {
            // Both trees are deleted with false, so a tree that was never created is no error.
            Registry.LocalMachine.DeleteSubKeyTree(SpsConfig, false);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Wow6432Node\Pritenor", false);
            base.Dispose();
        }

        private Variablen_erstellen Variables()
        {
            // Opens the page through its toolbar button, then selects Tresor1 so the page loads
            // that vault's data.
            var page = Open<Variablen_erstellen>("tsVariablenerstellen", "variablen_Erstellen");
            page.cboVault.SelectedItem = "Tresor1";
            return page;
        }

        /// <summary>The attribute rows as "BlockID Attribut VariablenID Extension1", in the order they were written.</summary>
        private string[] AttributeRows()
        {
            // Each row becomes one space-joined string, so a whole mapping compares as text such
            // as "1 Benennung 1 2".
            return sql.Query("Tresor1", "SELECT BlockID || ' ' || Attribut || ' ' || VariablenID || ' ' || Extension1 FROM PDMTZAttributetoVariablen ORDER BY ID").Rows.Cast<System.Data.DataRow>().Select(r => r[0] as string).ToArray();
        }

        private T Field<T>(object page, string name)
        {
            return Ui.Get<T>(page, name);
        }

        [Fact]
        public void VariablePageShowsAVariableAndAddsAndUpdatesVariables()
        {
            Variablen_erstellen page = Variables();
            // Selecting the vault filled in the client version, the database name and the names of
            // the vault's variables.
            Assert.Equal("2024", page.txtClientVersion.Text);
            Assert.Equal("Tresor1", Field<TextBox>(page, "txtDatabase").Text);
            Assert.Equal(new[] { "Benennung", "Gewicht" }, page.cboVarName.Items.Cast<string>());

            // Selecting an existing name loads its stored settings: type, both flags, both
            // attribute targets with their extensions, and one block line P1.
            page.cboVarName.SelectedItem = "Benennung";
            Assert.Equal("Text", page.cboTyp.Text);
            Assert.True(Field<CheckBox>(page, "chkPflichtwert").Checked && Field<CheckBox>(page, "chkEindeutig").Checked);
            Assert.True(page.chkCustomProperty.Checked && page.chkPRPSHEET.Checked);
            Assert.Equal("sldprt,sldasm", page.cboErweiterungCustomProperty.Text);
            Assert.Equal("slddrw", page.cboErweiterungPRPSHEET.Text);
            Assert.Equal("Kundenname", Field<GroupBox>(page, "grpVariable").Controls["cboAttributP1"].Text);

            // Adds it again with the type changed to Datum, which the test expects stored as Type
            // "2".
            page.cboTyp.SelectedItem = "Datum";
            Ui.Click(page, "btnAdd");
            Assert.Equal("Die Variable 'Benennung' wurde hinzugefügt!", dialogs.Messages.Last());
            Assert.Equal(1, sql.Query("Tresor1", "SELECT COUNT(*) FROM PDMTVariablen WHERE Name = 'Benennung'").Rows[0][0]);
            Assert.Equal("2", sql.Query("Tresor1", "SELECT Type FROM PDMTVariablen WHERE Name = 'Benennung'").Rows[0][0]);
            // Block IDs 1 customproperty, 2 PRPSHEET, 3 FIRMENDATEN; extension IDs 1 sldprt, 2 sldasm (new), 3 slddrw (new).
            Assert.Equal(new[] { "1 Benennung 1 2", "2 Description 1 3", "3 Kundenname 1 1" }, AttributeRows());

            // A new name with the PRPSHEET target off and block line P1 deleted, so only the
            // custom-property row is expected.
            page.cboVarName.Text = "Material";
            page.cboTyp.SelectedItem = "Zahl";
            page.chkPRPSHEET.Checked = false;
            Ui.Call(page, "BtnDeleteLine_Click", Field<GroupBox>(page, "grpVariable").Controls["btnDeleteLineP1"], EventArgs.Empty);
            // Extension1 holds the ID of the last listed extension in both expected rows:
            // "sldprt,sldasm" gave 2, and this list gives 3.
            page.cboErweiterungCustomProperty.Text = "sldprt,sldasm,slddrw";
            Ui.Click(page, "btnAdd");
            Assert.Equal("Die Variable 'Material' wurde hinzugefügt!", dialogs.Messages.Last());
            Assert.Equal("3", sql.Query("Tresor1", "SELECT Type FROM PDMTVariablen WHERE Name = 'Material'").Rows[0][0]);
            Assert.Equal("1 Material 2 3", AttributeRows().Last());
            // The extension table still has three names in ID order, so slddrw, already added by
            // the first variable, is not inserted twice.
            Assert.Equal(new object[] { "sldprt", "sldasm", "slddrw" }, sql.Query("Tresor1", "SELECT Name FROM PDMTExtensions ORDER BY ID").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void OverwritingRunsTheUpdateAndShowsTheMissingProceduresError()
        {
            Variablen_erstellen page = Variables();
            page.cboVarName.SelectedItem = "Benennung";
            page.cboTyp.SelectedItem = "Liste";
            Ui.Click(page, "btnChange");
            // The first message is the SQL error for the missing procedure, and the last is the
            // failure notice.
            Assert.StartsWith("SQL-Datenbankfehler: Could not find stored procedure 'changevariablename'.", dialogs.Messages[0]);
            Assert.Equal("Die Variable 'Benennung' konnte nicht überschrieben werden!", dialogs.Messages.Last());
            Assert.Equal("5", sql.Query("Tresor1", "SELECT Type FROM PDMTVariablen WHERE Name = 'Benennung'").Rows[0][0]);
        }

        [Fact]
        public void AtMostFiveBlockLinesCanBeAddedAndADeletedLineFreesItsNumber()
        {
            Variablen_erstellen page = Variables();
            GroupBox group = Field<GroupBox>(page, "grpVariable");
            // Starting with no block line, three adds give P1 to P3, and deleting P2 leaves P1 and
            // P3. The next three adds bring the lines to P1 to P5, including the freed P2. The
            // seventh add is refused with the only message.
            for (int i = 0; i < 3; i++)
            {
                Ui.Click(page, "btnAddBlock");
            }

            Ui.Call(page, "BtnDeleteLine_Click", group.Controls["btnDeleteLineP2"], EventArgs.Empty);
            for (int i = 0; i < 4; i++)
            {
                Ui.Click(page, "btnAddBlock");
            }

            Assert.Equal("Sie können keine weiteren 5 Sonderfelder hinzufügen!", dialogs.Messages.Single());
            Assert.Equal(new[] { "cboBlockP1", "cboBlockP2", "cboBlockP3", "cboBlockP4", "cboBlockP5" }, group.Controls.Cast<Control>().Select(c => c.Name).Where(n => n.StartsWith("cboBlockP")).OrderBy(n => n));
        }

        [Fact]
        public void ANameThatTheVaultDoesNotHoldIsReportedAndF5ShowsNoType()
        {
            // Here the name is typed before the vault is chosen, so selecting the vault looks up
            // "Neu" and reports that it is missing.
            var page = Open<Variablen_erstellen>("tsVariablenerstellen", "variablen_Erstellen");
            page.cboVarName.Text = "Neu";
            page.cboVault.SelectedItem = "Tresor1";
            Assert.Equal("Die Variable 'Neu' existiert noch nicht!", dialogs.Messages.Single());
            page.cboVarName.SelectedItem = "Benennung";
            page.cboVarName.Text = "Neu";
            // F5 is sent straight to the KeyDown handler while the text holds a name the vault
            // lacks; the type is cleared and btnChange hidden.
            Ui.Call(page, "cboVarName_KeyDown", page.cboVarName, new KeyEventArgs(Keys.F5));
            Assert.Equal("", page.cboTyp.Text);
            Assert.False(Field<Button>(page, "btnChange").Visible);
        }

        [Fact]
        public void TheVaultsDatabaseIsAlsoFoundInThe32BitView()
        {
            // Only the Wow6432Node tree exists, with value names spelled differently; the page
            // still finds the database and shows no message.
            Registry.LocalMachine.DeleteSubKeyTree(SpsConfig, false);
            using (RegistryKey vault = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\Pritenor\SPSConfig\Vaults\Tresor1"))
            {
                vault.SetValue("sqlServername", sql.Server);
                vault.SetValue("sqlDatabasename", "Tresor1");
            }

            Assert.Equal("Tresor1", Field<TextBox>(Variables(), "txtDatabase").Text);
            Assert.Empty(dialogs.Messages);
        }

        [Fact]
        public void AddingNeedsAVaultANameAndAType()
        {
            var page = Open<Variablen_erstellen>("tsVariablenerstellen", "variablen_Erstellen");
            // Three clicks, each missing one more field in turn: no vault, then an empty name,
            // then no type.
            Ui.Click(page, "btnAdd");
            page.cboVault.SelectedItem = "Tresor1";
            page.cboVarName.Text = "";
            Ui.Click(page, "btnAdd");
            page.cboVarName.Text = "Neu";
            Ui.Click(page, "btnAdd");
            Assert.Equal(new[] { "Bitte einen Tresor auswählenTresor: darf nicht leer sein!", "Bitte Variablen Name auswählenVariablenname: darf nicht leer sein!", "Bitte Variablen Typ auswählenVariablentyp: darf nicht leer sein!" }, dialogs.Messages);
        }

        [Theory]
        [InlineData("EdmVarType_Text", "Text")]
        [InlineData("EdmVarType_Int", "Zahl")]
        [InlineData("EdmVarType_Float", "Zahl")]
        [InlineData("EdmVarType_Bool", "Ja Nein")]
        [InlineData("EdmVarType_Date", "Datum")]
        public void TransTypeReadsTheTypeNamesOfThePdmClient(string type, string shown)
        {
            // The page is constructed but never opened, and the result is read from its private
            // _type field.
            var page = new Variablen_erstellen();
            page.TransType(type);
            Assert.Equal(shown, Field<string>(page, "_type"));
        }

        /// <summary>
        /// As asserted: 3 sets pflichtwert and eindeutig without versionsfrei, while 4 and 8 set
        /// only versionsfrei, with type Datei or Unterbaugruppe BEL.
        /// </summary>
        [Theory]
        [InlineData(3, false, true, true, null)]
        [InlineData(4, true, false, false, "Datei")]
        [InlineData(8, true, false, false, "Unterbaugruppe BEL")]
        public void TransFlagSetsTheThreeFlags(int flags, bool versionsfrei, bool pflichtwert, bool eindeutig, string versionsfreiTyp)
        {
            var page = new Variablen_erstellen();
            // The result is read from entry 0, so one empty VariableSet is put in first.
            Field<System.Collections.Generic.List<VariableSet>>(page, "variablefromdb").Add(new VariableSet());
            page.TransFlag(flags);
            VariableSet set = Field<System.Collections.Generic.List<VariableSet>>(page, "variablefromdb")[0];
            Assert.Equal(new object[] { versionsfrei, pflichtwert, eindeutig, versionsfreiTyp }, new object[] { set.versionsfrei, set.pflichtwert, set.eindeutig, set.versionsfreiTyp });
        }

        [Fact]
        public void ColumnViewResetNeedsAVaultAndATickedListThenDeletesTheUsersKeys()
        {
            var page = Open<Spaltenansichten_zuruecksetzen>("tsSpaltenzuruecksetzen", "spaltenansichten_Zuruecksetzen");
            Assert.Equal(new[] { "Tresor1" }, page.cboVault.Items.Cast<string>());
            // The first reset has no vault and the second has no ticked list; their messages are
            // cleared before the final reset.
            Ui.Click(page, "btnReset");
            page.cboVault.SelectedItem = "Tresor1";
            Ui.Click(page, "btnReset");
            page.chkSearch.Checked = true;
            // Ticking one list leaves chkAll indeterminate; ticking chkAll ticks the others and
            // unticking clears them, so chkSearch is ticked again.
            Assert.Equal(CheckState.Indeterminate, page.chkAll.CheckState);
            page.chkAll.Checked = true;
            Assert.True(page.chkGet.Checked && page.chkChangeState.Checked);
            page.chkAll.Checked = false;
            page.chkSearch.Checked = true;
            // A user key for the vault, for the reset to delete.
            Registry.CurrentUser.CreateSubKey(@"Tresor1\Admin").Dispose();
            dialogs.Messages.Clear();
            Ui.Click(page, "btnReset");

            Assert.Null(Registry.CurrentUser.OpenSubKey(@"Tresor1\Admin"));
            Assert.Equal("Tresor1", dialogs.Messages.Single());
            // Removes what is left of the vault key under HKCU so later tests do not see it.
            Registry.CurrentUser.DeleteSubKeyTree("Tresor1", false);
        }

        [Fact]
        public void ChoosingAVaultOnTheCheckPageReadsItsDatabase()
        {
            var page = Open<Tresor_Konfigurationspruefung>("tsTresorpruefung", "tresor_Konfigurationspruefung");
            // The DropDown handler is called directly so the vault list is filled before an item
            // is selected.
            Ui.Call(page, "cboVault_DropDown", page.cboVault, EventArgs.Empty);
            page.cboVault.SelectedItem = "Tresor1";
            // With no matching key, the server name is stored empty.
            Assert.Equal("", ReadSettings.MainSettings[0].sqlServername);
            // Deselecting lets the same item be selected again below, which raises the change once
            // more.
            page.cboVault.SelectedIndex = -1;
            dialogs.Messages.Clear();

            // Built under HKLM\SOFTWARE from the tsTresorpruefung button text and " - Tresor1".
            string key = @"SOFTWARE\" + Ui.Get<ToolStripButton>(main, "tsTresorpruefung").Text + @"\ - Tresor1";
            using (RegistryKey vault = Registry.LocalMachine.CreateSubKey(key))
            {
                vault.SetValue("SQLServer", sql.Server);
                vault.SetValue("Database", "Tresor1");
            }

            page.cboVault.SelectedItem = "Tresor1";
            // Deletes the key's parent, SOFTWARE\<button text>, once the selection has read it.
            Registry.LocalMachine.DeleteSubKeyTree(key.Substring(0, key.LastIndexOf('\\')));

            // The database name now comes from the key, and the vault's TresorID is read from its
            // SQL database without any message.
            Assert.Equal("Tresor1", page.cboDatabase.Text);
            Assert.Equal("5A1B2C3D-0000-4000-8000-000000000001", ReadSettings.Tresordaten[0].TresorID);
            Assert.Empty(dialogs.Messages);
        }
    }
}
