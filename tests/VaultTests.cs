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
        private const string SpsConfig = @"SOFTWARE\Pritenor";

        public VaultTests()
        {
            Connect();
            using (RegistryKey vault = Registry.LocalMachine.CreateSubKey(SpsConfig + @"\SPSConfig\Vaults\Tresor1"))
            {
                vault.SetValue("SQLServername", sql.Server);
                vault.SetValue("SQLDatenbankname", "Tresor1");
            }
        }

        public override void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(SpsConfig, false);
            base.Dispose();
        }

        private Variablen_erstellen Variables()
        {
            var page = Open<Variablen_erstellen>("tsVariablenerstellen", "variablen_Erstellen");
            page.cboVault.SelectedItem = "Tresor1";
            return page;
        }

        private T Field<T>(object page, string name)
        {
            return Ui.Get<T>(page, name);
        }

        [Fact]
        public void VariablePageShowsAVariableAndAddsAndUpdatesVariables()
        {
            Variablen_erstellen page = Variables();
            Assert.Equal("2024", page.txtClientVersion.Text);
            Assert.Equal("Tresor1", Field<TextBox>(page, "txtDatabase").Text);
            Assert.Equal(new[] { "Benennung", "Gewicht" }, page.cboVarName.Items.Cast<string>());

            page.cboVarName.SelectedItem = "Benennung";
            Assert.Equal("Text", page.cboTyp.Text);
            Assert.True(Field<CheckBox>(page, "chkPflichtwert").Checked && Field<CheckBox>(page, "chkEindeutig").Checked);
            Assert.True(page.chkCustomProperty.Checked && page.chkPRPSHEET.Checked);
            Assert.Equal("sldprt,sldasm", page.cboErweiterungCustomProperty.Text);
            Assert.Equal("slddrw", page.cboErweiterungPRPSHEET.Text);
            Assert.Equal("Kundenname", Field<GroupBox>(page, "grpVariable").Controls["cboAttributP1"].Text);

            page.cboTyp.SelectedItem = "Datum";
            Ui.Click(page, "btnAdd");
            Assert.Equal("Die Variable 'Benennung' wurde hinzugefügt!", dialogs.Messages.Last());
            Assert.Equal(1, sql.Query("Tresor1", "SELECT COUNT(*) FROM PDMTVariablen WHERE Name = 'Benennung'").Rows[0][0]);
            Assert.Equal("2", sql.Query("Tresor1", "SELECT Type FROM PDMTVariablen WHERE Name = 'Benennung'").Rows[0][0]);

            page.cboVarName.Text = "Material";
            page.cboTyp.SelectedItem = "Zahl";
            page.chkPRPSHEET.Checked = false;
            Ui.Call(page, "BtnDeleteLine_Click", Field<GroupBox>(page, "grpVariable").Controls["btnDeleteLineP1"], EventArgs.Empty);
            page.cboErweiterungCustomProperty.Text = "sldprt,sldasm,slddrw";
            Ui.Click(page, "btnAdd");
            Assert.Equal("Die Variable 'Material' wurde hinzugefügt!", dialogs.Messages.Last());
            Assert.Equal("3", sql.Query("Tresor1", "SELECT Type FROM PDMTVariablen WHERE Name = 'Material'").Rows[0][0]);
            Assert.Equal("Material", sql.Query("Tresor1", "SELECT Attribut FROM PDMTZAttributetoVariablen ORDER BY ID DESC").Rows[0][0]);
            Assert.Equal(new object[] { "sldprt", "sldasm", "slddrw" }, sql.Query("Tresor1", "SELECT Name FROM PDMTExtensions ORDER BY ID").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void OverwritingRunsTheUpdateAndShowsTheMissingProceduresError()
        {
            Variablen_erstellen page = Variables();
            page.cboVarName.SelectedItem = "Benennung";
            page.cboTyp.SelectedItem = "Liste";
            Ui.Click(page, "btnChange");
            Assert.StartsWith("SQL-Datenbankfehler: Could not find stored procedure 'changevariablename'.", dialogs.Messages[0]);
            Assert.Equal("Die Variable 'Benennung' wurde überschrieben!!", dialogs.Messages.Last());
            Assert.Equal("5", sql.Query("Tresor1", "SELECT Type FROM PDMTVariablen WHERE Name = 'Benennung'").Rows[0][0]);
        }

        [Fact]
        public void AtMostFiveBlockLinesCanBeAdded()
        {
            Variablen_erstellen page = Variables();
            for (int i = 0; i < 6; i++)
            {
                Ui.Click(page, "btnAddBlock");
            }

            Assert.Equal("Sie können keine weiteren 5 Sonderfelder hinzufügen!", dialogs.Messages.Single());
            Assert.NotNull(Field<GroupBox>(page, "grpVariable").Controls["cboBlockP5"]);
        }

        [Fact]
        public void AddingNeedsAVaultANameAndAType()
        {
            var page = Open<Variablen_erstellen>("tsVariablenerstellen", "variablen_Erstellen");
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
            var page = new Variablen_erstellen();
            page.TransType(type);
            Assert.Equal(shown, Field<string>(page, "_type"));
        }

        [Theory]
        [InlineData(3, false, true, true, null)]
        [InlineData(4, true, false, false, "Datei")]
        [InlineData(8, true, false, false, "Unterbaugruppe BEL")]
        public void TransFlagSetsTheThreeFlags(int flags, bool versionsfrei, bool pflichtwert, bool eindeutig, string versionsfreiTyp)
        {
            var page = new Variablen_erstellen();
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
            Ui.Click(page, "btnReset");
            page.cboVault.SelectedItem = "Tresor1";
            Ui.Click(page, "btnReset");
            page.chkSearch.Checked = true;
            Assert.Equal(CheckState.Indeterminate, page.chkAll.CheckState);
            page.chkAll.Checked = true;
            Assert.True(page.chkGet.Checked && page.chkChangeState.Checked);
            page.chkAll.Checked = false;
            page.chkSearch.Checked = true;
            Registry.CurrentUser.CreateSubKey(@"Tresor1\Admin").Dispose();
            dialogs.Messages.Clear();
            Ui.Click(page, "btnReset");

            Assert.Null(Registry.CurrentUser.OpenSubKey(@"Tresor1\Admin"));
            Assert.Equal("Tresor1", dialogs.Messages.Single());
            Registry.CurrentUser.DeleteSubKeyTree("Tresor1", false);
        }

        [Fact]
        public void ChoosingAVaultOnTheCheckPageReadsItsDatabase()
        {
            string key = @"SOFTWARE\" + Ui.Get<ToolStripButton>(main, "tsTresorpruefung").Text + @"\ - Tresor1";
            using (RegistryKey vault = Registry.LocalMachine.CreateSubKey(key))
            {
                vault.SetValue("SQLServer", sql.Server);
                vault.SetValue("Database", "Tresor1");
            }

            var page = Open<Tresor_Konfigurationspruefung>("tsTresorpruefung", "tresor_Konfigurationspruefung");
            Ui.Call(page, "cboVault_DropDown", page.cboVault, EventArgs.Empty);
            page.cboVault.SelectedItem = "Tresor1";
            Registry.LocalMachine.DeleteSubKeyTree(key.Substring(0, key.LastIndexOf('\\')));

            Assert.Equal("Tresor1", page.cboDatabase.Text);
            Assert.Equal("5A1B2C3D-0000-4000-8000-000000000001", ReadSettings.Tresordaten[0].TresorID);
            Assert.Empty(dialogs.Messages);
        }
    }
}
