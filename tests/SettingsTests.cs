/*
 * Checks that settings typed on the pages, and program links dropped on the window, are written to
 * the current user's registry when Main closes and read back by the next Main. No SQL server is
 * needed. The constructor clears the stored settings and starts Main, and Restart closes, disposes
 * and restarts it. The tests then compare what the new window, ReadSettings and the registry hold.
 * Links are dropped as file lists through Program_DragDrop, on Main or on the ProgrammeStarten
 * page, and that page builds one button per link.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using MK_Tools_for_SOLIDWORKS_PDM;
using Xunit;

namespace Tests
{
    /// <summary>Settings and program links, written on close and read back at the next start.</summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// Records the message boxes and answers dialogs; it is disposed after Main.
        /// </summary>
        private readonly Dialogs dialogs = new Dialogs();
        private readonly string folder = Ui.TempFolder();
        /// <summary>
        /// Replaced on every Restart, so it cannot be readonly.
        /// </summary>
        private Main main;

        public SettingsTests()
        {
            Ui.ClearSettings();
            main = Ui.StartMain();
        }

        public void Dispose()
        {
            main.Dispose();
            dialogs.Dispose();
            Directory.Delete(folder, true);
        }

        private void Restart()
        {
            // Close comes before Dispose so the closing path runs and writes the settings before
            // the new Main reads them.
            main.Close();
            main.Dispose();
            main = Ui.StartMain();
        }

        private T Page<T>(string button, string page)
        {
            Ui.Get<ToolStripButton>(main, button).PerformClick();
            return Ui.Get<T>(main, page);
        }

        private string NewFile(string name)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, "Inhalt");
            return path;
        }

        private void Drop(object target, params string[] files)
        {
            // Builds the FileDrop data that an Explorer drop carries and calls the target's
            // handler directly.
            var data = new DataObject(DataFormats.FileDrop, files);
            Ui.Call(target, "Program_DragDrop", target, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        [Fact]
        public void SettingsComeBackAfterARestart()
        {
            var settings = Page<Einstellungen>("tsEinstellungen", "einstellungen");
            settings.cboServer.Text = "127.0.0.1,14330";
            settings.chkPassword.Checked = true;
            settings.txtSQLPass.Text = "Geheim-1";
            // The Leave handler is called by hand after typing, as in ProgramTest.Connect, since
            // the form never receives real focus changes here.
            Ui.Call(settings, "txtSQLPass_Leave", settings.txtSQLPass, EventArgs.Empty);
            settings.chkAutoUpdate.Checked = false;
            var archive = Ui.Get<Archivstruktur_wiederherstellen>(main, "archivstruktur_Wiederherstellen");
            archive.chkCVS.Checked = archive.chkUpdateVaultView.Checked = archive.chkArchiveFolder.Checked = true;
            // The page shown last must be the one the next start opens.
            Page<Control>("tsTresorpruefung", "tresor_Konfigurationspruefung");
            main.Size = new Size(900, 700);

            Restart();

            settings = Ui.Get<Einstellungen>(main, "einstellungen");
            archive = Ui.Get<Archivstruktur_wiederherstellen>(main, "archivstruktur_Wiederherstellen");
            Assert.Equal("127.0.0.1,14330", settings.cboServer.Text);
            Assert.True(settings.chkPassword.Checked);
            Assert.Equal("Geheim-1", settings.txtSQLPass.Text);
            // The stored registry value differs from the typed text, yet the box shows that text
            // again after the restart.
            Assert.NotEqual("Geheim-1", Registry.GetValue(ReadSettings.keyNameCU, "sqlServerpassword", null));
            Assert.False(settings.chkAutoUpdate.Checked);
            // The order is CVS, RegClient, UpdateDatabase, UpdateVaultView, RegistryUpdateArchive,
            // ArchiveFolder; only the three switched on come back checked.
            Assert.Equal(new[] { true, false, false, true, false, true }, new[] { archive.chkCVS, archive.chkRegClient, archive.chkUpdateDatabase, archive.chkUpdateVaultView, archive.chkRegistryUpdateArchive, archive.chkArchiveFolder }.Select(c => c.Checked));
            Assert.IsType<Tresor_Konfigurationspruefung>(Ui.Get<Panel>(main, "mainPanel").Controls[0]);
            Assert.Equal(new Size(900, 700), main.Size);
        }

        [Fact]
        public void WithoutSavePasswordNoPasswordIsKeptAndTheDefaultsCome()
        {
            var settings = Page<Einstellungen>("tsEinstellungen", "einstellungen");
            settings.txtSQLPass.Text = "Geheim-1";
            Ui.Call(settings, "txtSQLPass_Leave", settings.txtSQLPass, EventArgs.Empty);

            Restart();

            // Without chkPassword no password survives the restart. The other defaults also come
            // back: user Administrator, auto update on, width 832, and the archive page shown
            // first.
            Assert.Equal("SQL_PASSWORD_PLACEHOLDER", Ui.Get<Einstellungen>(main, "einstellungen").txtSQLPass.Text);
            Assert.Equal("Administrator", ReadSettings.MainSettings[0].sqlServeruser);
            Assert.True(ReadSettings.MainSettings[0].autoUpdate);
            Assert.Equal(832, ReadSettings.MainSettings[0].windowSizeWidth);
            Assert.IsType<Archivstruktur_wiederherstellen>(Ui.Get<Panel>(main, "mainPanel").Controls[0]);
        }

        [Theory]
        [InlineData("True", false, true)]
        [InlineData("1", false, true)]
        [InlineData("False", true, false)]
        [InlineData("", true, true)]
        [InlineData("kaputt", false, false)]
        public void StoredSwitchesAreReadAndMissingOnesTakeTheirDefault(string stored, bool defaultValue, bool read)
        {
            Assert.Equal(read, Funktionen.ConvertToBool(stored, defaultValue));
        }

        [Fact]
        public void DroppedLinksShowTheProgramsButtonAndComeBackAfterARestart()
        {
            string text = NewFile("Liste.txt"), script = NewFile("werkzeug.sh");
            var programs = Ui.Get<ToolStripButton>(main, "tsProgramme");
            Assert.False(programs.Visible);
            // Dropping files on Main adds links and makes the hidden tsProgramme button visible.
            Drop(main, text, script);
            Assert.True(programs.Visible);

            Restart();

            // After the restart, links keep the drop order, each named by its file name and
            // holding the full path.
            Assert.Equal(new[] { "Liste.txt|" + text, "werkzeug.sh|" + script }, ReadSettings.LinkSettings.Select(l => l.name + "|" + l.path));
            Assert.True(Ui.Get<ToolStripButton>(main, "tsProgramme").Visible);
            var page = Page<ProgrammeStarten>("tsProgramme", "ProgrammeStarten");
            Assert.Equal(2, Ui.Get<FlowLayoutPanel>(page, "flpProgramme").Controls.Count);
            Assert.Empty(dialogs.Messages);
        }

        [Fact]
        public void AnExeIsRefused()
        {
            string exe = NewFile("Setup.exe");
            // A drop that contains an .exe adds nothing. The message names the .exe, and even the
            // .txt from the same drop is left out.
            Drop(Page<ProgrammeStarten>("tsEinstellungen", "ProgrammeStarten"), exe, NewFile("Liste.txt"));
            Assert.Equal(".exe Files cannot be used! File >> " + exe + " <<watn´t added!", dialogs.Messages.Single());
            Assert.Empty(ReadSettings.LinkSettings);
        }

        [Fact]
        public void RemovingALinkRenumbersTheOthers()
        {
            string first = NewFile("Erste.txt"), second = NewFile("Zweite.txt"), third = NewFile("Dritte.txt");
            Drop(main, first, second, third);
            var page = Page<ProgrammeStarten>("tsProgramme", "ProgrammeStarten");
            // Each link sits in its own container in flpProgramme with one button, and the first
            // context-menu item removes it.
            Button button = Ui.Get<FlowLayoutPanel>(page, "flpProgramme").Controls[0].Controls.OfType<Button>().Single();
            ToolStripItem remove = button.ContextMenuStrip.Items[0];
            // Selecting the item is how Contextmenue_Click finds which entry was chosen.
            remove.Select();
            Ui.Call(page, "Contextmenue_Click", button.ContextMenuStrip, EventArgs.Empty);

            // Removing the first of three links renumbers the registry values from 1, so
            // Programm_1 holds Zweite.txt and Programm_3 is gone. The remaining buttons are
            // renamed by position.
            Assert.Equal(new[] { "Zweite.txt", "Dritte.txt" }, ReadSettings.LinkSettings.Select(l => l.name));
            Assert.Equal("Zweite.txt", Registry.GetValue(ReadSettings.keyNameCU, "Programm_1", null));
            Assert.Null(Registry.GetValue(ReadSettings.keyNameCU, "Programm_3", null));
            Assert.Equal("2", Ui.Get<FlowLayoutPanel>(page, "flpProgramme").Controls[1].Controls.OfType<Button>().Single().Name);
        }

        [Fact]
        public void ALinkWhoseFileHasGoneIsRemovedOnRequest()
        {
            string gone = NewFile("Weg.txt");
            Drop(main, gone, NewFile("Da.txt"));
            File.Delete(gone);
            // Opening the page checks every link's path. The Yes answer to the question about the
            // missing file removes that link and keeps Da.txt.
            dialogs.Answer(DialogResult.Yes);
            Page<ProgrammeStarten>("tsProgramme", "ProgrammeStarten");
            Assert.Equal("The path:\n" + gone + "\ndoes not exist!\nDo you want to remove it?", dialogs.Messages.Single());
            Assert.Equal(new[] { "Da.txt" }, ReadSettings.LinkSettings.Select(l => l.name));
        }

        [Fact]
        public void AHiddenFolderIsAFolderAndALinkWithoutIconLeavesTheLaterButtons()
        {
            string hidden = Path.Combine(folder, ".Ablage");
            Directory.CreateDirectory(hidden);
            // The link is added straight to LinkSettings. Its name has a leading dot like an
            // extension, yet the page treats it as a folder and asks explorer.exe for its icon.
            ReadSettings.LinkSettings.Add(new LinkSettings { name = ".Ablage", path = hidden });
            Drop(main, NewFile("Da.txt"));
            var page = Page<ProgrammeStarten>("tsProgramme", "ProgrammeStarten");
            Assert.StartsWith(@"Could not read Icon for file: C:\Windows\explorer.exe", dialogs.Messages.Last());
            // The failed icon read does not stop the page: the container FLP2 for the dropped
            // Da.txt is still built.
            Assert.NotNull(Ui.Get<FlowLayoutPanel>(page, "flpProgramme").Controls["FLP2"]);
        }
    }
}
