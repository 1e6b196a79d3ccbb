/*
 * Builds the main window: a tool strip on the left switches one of six user controls into the fill
 * panel. The constructor creates each control once and reuses it. Main_Load copies values from
 * ReadSettings.MainSettings[0] into those controls, sets up the SQL server, user and password, and
 * reopens the page named by the stored last function. The Funktionen instance _f holds the state
 * that the page handlers share: server, credentials, database, last function and tracked window
 * size. On closing, checkbox states and the server name are written under ReadSettings.keyNameCU,
 * and files dropped on the tool strip go to the program-launcher page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;


namespace MK_Tools_for_SOLIDWORKS_PDM
{
    public partial class Main : Form
    {
        #region Variables

        private string _myVersion;
        private ReadSettings _settings;
        private Tresor_Konfigurationspruefung tresor_Konfigurationspruefung;
        private Archivstruktur_wiederherstellen archivstruktur_Wiederherstellen;
        private Spaltenansichten_zuruecksetzen spaltenansichten_Zuruecksetzen;
        private Variablen_erstellen variablen_Erstellen;
        private Einstellungen einstellungen;
        private ProgrammeStarten ProgrammeStarten;
        /// <summary>
        /// Shared state for the page handlers: they read the database and window size from it and
        /// write the last function into it; Main_Load sets the SQL server and password here.
        /// </summary>
        private Funktionen _f;

        #endregion
        #region Constructor
        public Main()
        {
            _myVersion = Application.ProductVersion;
            _settings = new ReadSettings();
            // Read before InitializeComponent: the form's scaling can already raise mainPanel_Resize,
            // which reads the settings.
            _settings.ReadMainSettings();

            //my UserControl
            tresor_Konfigurationspruefung = new Tresor_Konfigurationspruefung();
            // Each page instance lives as long as the form. Switching pages only removes it from
            // mainPanel and adds it back, so values entered on a page are still there when the
            // user returns.
            archivstruktur_Wiederherstellen = new Archivstruktur_wiederherstellen();
            spaltenansichten_Zuruecksetzen = new Spaltenansichten_zuruecksetzen();
            variablen_Erstellen = new Variablen_erstellen();
            einstellungen = new Einstellungen();
            ProgrammeStarten = new ProgrammeStarten();

            _f = new Funktionen();
            InitializeComponent();
            // DragEnter must set an effect other than None, or DragDrop never fires; both handlers
            // are attached here in code rather than in the designer.
            toolStrip1.AllowDrop = true;
            this.toolStrip1.DragEnter += new System.Windows.Forms.DragEventHandler(this.Program_DragEnter);
            this.toolStrip1.DragDrop += new System.Windows.Forms.DragEventHandler(this.Program_DragDrop);
        }
        #endregion
        #region MainTools

        /// <summary>
        /// The settings were read in the constructor: every step here reads
        /// ReadSettings.MainSettings[0], which must then hold at least one entry.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {

            //check for Update
            if (ReadSettings.MainSettings[0].autoUpdate == true)
            {
                // The settings page checkbox mirrors the stored flag, and the update check runs
                // only when that flag is set.
                einstellungen.chkAutoUpdate.Checked = true;
                _f.ProgramUpdate(false);
            }

            
            //if there are no program Settings disable the program button
            if (ReadSettings.LinkSettings.Count == 0)
            {
                // The program button is shown only while link entries exist; Program_DragDrop
                // applies the same rule again after each drop.
                tsProgramme.Visible = false;
            }
            else
            {
                tsProgramme.Visible = true;
            }
           

            /******************************
              SQL Server
             *****************************/
            einstellungen.cboServer.Items.Clear();
            // A stored server name wins; otherwise the local machine name is used, e.g. an empty
            // stored name on a machine named SRV1 gives "SRV1".
            if (!string.IsNullOrEmpty(ReadSettings.MainSettings[0].sqlServername))
            {
                einstellungen.cboServer.Text = ReadSettings.MainSettings[0].sqlServername;
            }
            else
            {
                einstellungen.cboServer.Text = Environment.MachineName.ToString();
            }
            _f.SQLServer = einstellungen.cboServer.Text;
            
            // Items was cleared above and gets only the machine name here, so the drop-down can
            // list SRV1 while Text shows a different stored server.
            einstellungen.cboServer.Items.Add(Environment.MachineName.ToString());

            einstellungen.txtSQLUser.Text = _f.SQLUser;

            // A password equal to this fixed string is shown unchanged. Any other value is decoded
            // once, and both the text box and _f.SQLPassword receive the decoded text.
            if (_f.SQLPassword == "SQL_PASSWORD_PLACEHOLDER")
            {
                einstellungen.txtSQLPass.Text = _f.SQLPassword;
            }
            else
            {
                einstellungen.txtSQLPass.Text = _f.Decode(_f.SQLPassword);
                _f.SQLPassword = _f.Decode(_f.SQLPassword);
            }

            //save password
            einstellungen.chkPassword.Checked = ReadSettings.MainSettings[0].savePassword;

            //pass options to rebuild vault
            archivstruktur_Wiederherstellen.chkCVS.Checked = ReadSettings.MainSettings[0].cvs;
            // These options and chkCVS above make a round trip: Main_FormClosing writes each
            // Checked value back under the same registry key.
            archivstruktur_Wiederherstellen.chkRegClient.Checked = ReadSettings.MainSettings[0].regClient;
            archivstruktur_Wiederherstellen.chkUpdateDatabase.Checked = ReadSettings.MainSettings[0].updateDatabase;
            archivstruktur_Wiederherstellen.chkUpdateVaultView.Checked = ReadSettings.MainSettings[0].updateVaultView;
            archivstruktur_Wiederherstellen.chkRegistryUpdateArchive.Checked = ReadSettings.MainSettings[0].registryUpdateArchive;
            archivstruktur_Wiederherstellen.chkArchiveFolder.Checked = ReadSettings.MainSettings[0].archiveFolder;
            

            // With no recorded function, the archive page opens; otherwise the tool strip is
            // searched for a button whose Text matches the stored name.
            if (string.IsNullOrEmpty(_f.LastFunction))
            {
                //start program with archive
                tsArchivstrukturwiederherstellen.PerformClick();
            }
            else
            {
                foreach (ToolStripButton btn in toolStrip1.Items)
                {
                    if (btn != null)
                    {
                        // Clicks the button whose Text equals the stored lastFunction, except the
                        // program button while no links exist. E.g. a stored "Variablen erstellen"
                        // clicks tsVariablenerstellen and the loop stops.
                        if (btn.Text == ReadSettings.MainSettings[0].lastFunction && (btn != tsProgramme || ReadSettings.LinkSettings.Count != 0))
                        {
                            btn.PerformClick();
                            break;
                        }
                        else
                        {
                            // The stored page is the hidden program button: e.g. a stored
                            // "Programme" with zero links falls back to the archive page, and the
                            // loop continues.
                            if (btn.Text == ReadSettings.MainSettings[0].lastFunction && ReadSettings.LinkSettings.Count == 0)
                            {
                                tsArchivstrukturwiederherstellen.PerformClick();
                            }
                        }
                    }
                    else
                    {
                        tsArchivstrukturwiederherstellen.PerformClick();
                    }
                }
            }
        }
        #endregion
        #region toolStrip1
        /*****
         Main Tool for opening from
        *******/

        private void tsTresorpruefung_Click(object sender, EventArgs e)
        {
            // Every page handler follows this pattern: its own button turns PaleTurquoise and the
            // other five turn Transparent, so exactly one button looks selected. A new button must
            // be added to all handlers.
            tsTresorpruefung.BackColor = Color.PaleTurquoise;
            tsArchivstrukturwiederherstellen.BackColor = Color.Transparent;
            tsVariablenerstellen.BackColor = Color.Transparent;
            tsSpaltenzuruecksetzen.BackColor = Color.Transparent;
            tsEinstellungen.BackColor = Color.Transparent;
            tsProgramme.BackColor = Color.Transparent;
            // Clear removes the previous page without disposing it, which lets the same instance
            // be added again later.
            mainPanel.Controls.Clear();
            mainPanel.Controls.Add(tresor_Konfigurationspruefung);
            // Only this page is docked to fill the panel, because it is the only page shown in a
            // sizable window.
            tresor_Konfigurationspruefung.Dock = DockStyle.Fill;
            // When called through PerformClick, sender is the button itself, so the title becomes
            // e.g. "CALNELIA Tools for SOLIDWORKS PDM - Variablen erstellen".
            this.Text = "CALNELIA Tools for SOLIDWORKS PDM - " + (sender as ToolStripButton).Text;
            // The recorded value is the button Text that Main_Load compares against later, so
            // renaming a button's Text stops that page from being restored.
            _f.LastFunction = tsTresorpruefung.Text;
            
            this.FormBorderStyle = FormBorderStyle.Sizable;
            // The window goes back to the last size that mainPanel_Resize recorded while this page
            // was shown in the normal state.
            this.Size = new Size(_f.WindowSizeWidth, _f.WindowSizeHeight);

            //Datenbank wählen
            if (ReadSettings.Tresordaten.Count > 0 && !string.IsNullOrEmpty(_f.Database))
            {
                tresor_Konfigurationspruefung.cboDatabase.Items.Clear();
                tresor_Konfigurationspruefung.cboDatabase.Items.Add(_f.Database);
                tresor_Konfigurationspruefung.cboDatabase.SelectedIndex = 0;
            }

            //Vault View wählen
            _f.FillVaultView(tresor_Konfigurationspruefung.cboVault);
            

        }

        private void tsArchivstrukturwiederherstellen_Click(object sender, EventArgs e)
        {
            tsTresorpruefung.BackColor = Color.Transparent;
            tsArchivstrukturwiederherstellen.BackColor = Color.PaleTurquoise;
            tsVariablenerstellen.BackColor = Color.Transparent;
            tsSpaltenzuruecksetzen.BackColor = Color.Transparent;
            tsEinstellungen.BackColor = Color.Transparent;
            tsProgramme.BackColor = Color.Transparent;
            mainPanel.Controls.Clear();
            mainPanel.Controls.Add(archivstruktur_Wiederherstellen);
            this.Text = "CALNELIA Tools for SOLIDWORKS PDM - " + (sender as ToolStripButton).Text;
            _f.LastFunction = tsArchivstrukturwiederherstellen.Text;

            // The page is fixed at 823x549, which is the form's MinimumSize, so it can be neither
            // shrunk nor resized.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Size = new Size(823, 549);

            //Datenbank wählen
            if (ReadSettings.Tresordaten.Count > 0 && !string.IsNullOrEmpty(_f.Database))
            {
                archivstruktur_Wiederherstellen.cboDatabase.Items.Clear();
                archivstruktur_Wiederherstellen.cboDatabase.Items.Add(_f.Database);
                archivstruktur_Wiederherstellen.cboDatabase.SelectedIndex = 0;
            }
        }
        private void tsVariablenerstellen_Click(object sender, EventArgs e)
        {
            tsTresorpruefung.BackColor = Color.Transparent;
            tsArchivstrukturwiederherstellen.BackColor = Color.Transparent;
            tsVariablenerstellen.BackColor = Color.PaleTurquoise;
            tsSpaltenzuruecksetzen.BackColor = Color.Transparent;
            tsEinstellungen.BackColor = Color.Transparent;
            tsProgramme.BackColor = Color.Transparent;
            mainPanel.Controls.Clear();
            mainPanel.Controls.Add(variablen_Erstellen);
            this.Text = "CALNELIA Tools for SOLIDWORKS PDM - " + (sender as ToolStripButton).Text;
            _f.LastFunction = tsVariablenerstellen.Text;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Size = new Size(823, 549);

            //Vault View wählen
            _f.FillVaultView(variablen_Erstellen.cboVault);
        }

        private void tsSpaltenzuruecksetzen_Click(object sender, EventArgs e)
        {
            tsTresorpruefung.BackColor = Color.Transparent;
            tsArchivstrukturwiederherstellen.BackColor = Color.Transparent;
            tsVariablenerstellen.BackColor = Color.Transparent;
            tsSpaltenzuruecksetzen.BackColor = Color.PaleTurquoise;
            tsEinstellungen.BackColor = Color.Transparent;
            tsProgramme.BackColor = Color.Transparent;
            mainPanel.Controls.Clear();
            mainPanel.Controls.Add(spaltenansichten_Zuruecksetzen);
            this.Text = "CALNELIA Tools for SOLIDWORKS PDM - " + (sender as ToolStripButton).Text;
            _f.LastFunction = tsSpaltenzuruecksetzen.Text;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Size = new Size(823, 549);

            //Vault View wählen
            _f.FillVaultView(spaltenansichten_Zuruecksetzen.cboVault);
        }

        /// <summary>
        /// This handler leaves _f.LastFunction unchanged, so the page recorded before the settings
        /// page opened is the one the next start restores.
        /// </summary>
        private void tsEinstellungen_Click(object sender, EventArgs e)
        {
            tsTresorpruefung.BackColor = Color.Transparent;
            tsArchivstrukturwiederherstellen.BackColor = Color.Transparent;
            tsVariablenerstellen.BackColor = Color.Transparent;
            tsSpaltenzuruecksetzen.BackColor = Color.Transparent;
            tsEinstellungen.BackColor = Color.PaleTurquoise;
            tsProgramme.BackColor = Color.Transparent;
            mainPanel.Controls.Clear();
            mainPanel.Controls.Add(einstellungen);
            this.Text = "CALNELIA Tools for SOLIDWORKS PDM - " + (sender as ToolStripButton).Text;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Size = new Size(823, 549);

        }

        private void tsProgramme_Click(object sender, EventArgs e)
        {
            tsTresorpruefung.BackColor = Color.Transparent;
            tsArchivstrukturwiederherstellen.BackColor = Color.Transparent;
            tsVariablenerstellen.BackColor = Color.Transparent;
            tsSpaltenzuruecksetzen.BackColor = Color.Transparent;
            tsEinstellungen.BackColor = Color.Transparent;
            tsProgramme.BackColor = Color.PaleTurquoise;
            mainPanel.Controls.Clear();
            mainPanel.Controls.Add(ProgrammeStarten);
            this.Text = "CALNELIA Tools for SOLIDWORKS PDM - " + (sender as ToolStripButton).Text;
            _f.LastFunction = tsProgramme.Text;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Size = new Size(823, 549);
        }
        #endregion
        #region Closing

        /// <summary>
        /// Persists state under ReadSettings.keyNameCU. Registry.SetValue stores the boolean
        /// Checked values as the strings "True" or "False".
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {

            //save SQL Server
            Registry.SetValue(ReadSettings.keyNameCU, "sqlServername", ReadSettings.MainSettings[0].sqlServername);

            //save option pass to rebuild vault
            Registry.SetValue(ReadSettings.keyNameCU, "chkCVS", archivstruktur_Wiederherstellen.chkCVS.Checked);
            Registry.SetValue(ReadSettings.keyNameCU, "chkRegClient", archivstruktur_Wiederherstellen.chkRegClient.Checked);
            Registry.SetValue(ReadSettings.keyNameCU, "chkUpdateDatabase", archivstruktur_Wiederherstellen.chkUpdateDatabase.Checked);
            Registry.SetValue(ReadSettings.keyNameCU, "chkUpdateVaultView", archivstruktur_Wiederherstellen.chkUpdateVaultView.Checked);
            Registry.SetValue(ReadSettings.keyNameCU, "chkRegistryUpdateArchive", archivstruktur_Wiederherstellen.chkRegistryUpdateArchive.Checked);
            Registry.SetValue(ReadSettings.keyNameCU, "chkArchiveFolder", archivstruktur_Wiederherstellen.chkArchiveFolder.Checked);

            // The password checkbox is saved as its own flag, next to the rebuild-vault options.
            Registry.SetValue(ReadSettings.keyNameCU, "savePassword", einstellungen.chkPassword.Checked);

            //save Programme
            _f.SetProgramsRegistry();
        }

        #endregion

        /// <summary>
        /// Only the resizable page is tracked, and only in the normal window state, so maximized or
        /// minimized sizes are never saved. The check asks whether that page is shown: while the
        /// form is built, LastFunction still holds the page of the last session.
        /// </summary>
        private void mainPanel_Resize(object sender, EventArgs e)
        {
            if (mainPanel.Contains(tresor_Konfigurationspruefung) && this.WindowState==FormWindowState.Normal)
            {
                // Form.Size includes the border, so the value stored is the outer window size that
                // tsTresorpruefung_Click assigns back to this.Size.
                _f.WindowSizeHeight = this.Size.Height;
                _f.WindowSizeWidth = this.Size.Width;
            }
        }

        private void Program_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get the Copy effect; any other data keeps the effect None, so no
            // drop event follows.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void Program_DragDrop(object sender, DragEventArgs e)
        {          
            // The launcher page handles the drop. The button is then shown or hidden again from
            // LinkSettings, e.g. if the drop added the first link, the count becomes 1 and the
            // button appears.
            ProgrammeStarten.Program_DragDrop(sender, e);
            if (ReadSettings.LinkSettings.Count == 0)
            {
                tsProgramme.Visible = false;
            }
            else
            {
                tsProgramme.Visible = true;
            }
        }
    }
}
