/*
 * A settings control that copies the SQL server connection values the user types into a private
 * Funktionen instance and saves the auto-update choice to the registry. The server and user name
 * are pushed on every text change. The password is pushed only when its box loses focus or when
 * the save-password toggle changes. The load handler styles the toggle buttons and borders and
 * shows the running version.
 */
using System;
using System.Windows.Forms;

namespace MK_Tools_for_SOLIDWORKS_PDM
{
    public partial class Einstellungen : UserControl
    {
        private Funktionen _f;

        public Einstellungen()
        {
            _f = new Funktionen();
            InitializeComponent();
        }

        private void chkAutoUpdate_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage(chkAutoUpdate);
            // A bool passed to Registry.SetValue is written as the string True or False, not as a
            // DWORD.
            Microsoft.Win32.Registry.SetValue(ReadSettings.keyNameCU, "AutoUpdate", chkAutoUpdate.Checked);
        }

        private void Einstellungen_Load(object sender, EventArgs e)
        {
            _f.CheckboxImage(chkAutoUpdate);
            _f.CheckboxImage(chkPassword);
            btnConnectionTest.FlatAppearance.BorderColor = _f.Turkis;
            btnReleasenotes.FlatAppearance.BorderColor = _f.Turkis;
            btnUpdate.FlatAppearance.BorderColor = _f.Turkis;

            lblVersion.Text = "Aktuelle Version: " + _f._myVersion.ToString();
            lblVersion.AutoSize = true;
            // A width of 150 with height 0 (no limit) makes AutoSize wrap long version text onto
            // further lines.
            lblVersion.MaximumSize = new System.Drawing.Size(150, 0);

        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            _f.ProgramUpdate(true);
        }

        #region Methoden

        public void SQLServerfield(string value)
        {
            // Setting Text raises cboServer_TextChanged, which also copies the value into
            // _f.SQLServer.
            cboServer.Text = value;
        }

        #endregion

        private void cboServer_TextChanged(object sender, EventArgs e)
        {
            _f.SQLServer = cboServer.Text;
        }

        private void txtSQLUser_TextChanged(object sender, EventArgs e)
        {
            _f.SQLUser = txtSQLUser.Text;
        }

        private void txtSQLPass_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnReleasenotes_Click(object sender, EventArgs e)
        {
            // The file is expected next to the executable and is opened with the default program
            // for .htm files.
            if (_f.CheckFileExists(Application.StartupPath + "\\releasenotes.htm"))
            {
                System.Diagnostics.Process.Start(Application.StartupPath + "\\releasenotes.htm");
            }
            else
            {
                MessageBox.Show("Die 'Release Notes' sind nicht vorhanden. Bitte starten Sie ein Update oder kontaktieren den Admin.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void chkPassword_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            // Only the first MainSettings entry is updated. The current password text is pushed to
            // _f as well.
            ReadSettings.MainSettings[0].savePassword = chkPassword.Checked;
            _f.SQLPassword = txtSQLPass.Text;

        }

        private void txtSQLPass_Leave(object sender, EventArgs e)
        {
            _f.SQLPassword = txtSQLPass.Text;
        }

        private void btnConnectionTest_Click(object sender, EventArgs e)
        {
            // This handler shows only the success message and displays nothing itself when the
            // check fails.
            if (_f.SQLCheckDatabaseExists("Variablen"))
            {
                MessageBox.Show("Die Verbindung wurde hergestellt und die Datenbank geöffnet.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }
    }
}
