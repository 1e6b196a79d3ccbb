/*
 * Lets a user repair a vault's setup through six toggle options: writing a CVS cache file, client
 * and archive registry entries, VaultView registry keys, database paths and vault ID, and archive
 * folders. Each edit handler copies its control's text into the shared Funktionen instance _f, and
 * btnStart_Click later reads every value from _f rather than from the controls. Picking a database
 * loads its vault data and fills the server combo; picking a server fills the root-path combo from
 * the database or the registry; picking a root path reads the archive root folder from the
 * registry. ReadSettings.Tresordaten slot 0 is written for the selected database and slot 1 for
 * the vault chosen on the ID tab. btnStart_Click checks every required field first, then runs the
 * checked options in a fixed order and ends with one summary message.
 */
using System;
using System.Windows.Forms;

namespace MK_Tools_for_SOLIDWORKS_PDM
{
    public partial class Archivstruktur_wiederherstellen : UserControl
    {
        /// <summary>
        /// Shared state for the whole control: the TextChanged handlers write into it, the
        /// selection handlers fill it from the database, and btnStart_Click reads the values back
        /// out of it.
        /// </summary>
        private Funktionen _f;
        /// <summary>
        /// Holds the archive server name the next database update treats as the old name. When it
        /// is set, the update renames rows by that name; when it is null or empty, the update finds
        /// rows by port, root path and vault name instead.
        /// </summary>
        public string ArchivserverOld { get; private set; }

        public Archivstruktur_wiederherstellen()
        {
            // Created before InitializeComponent, because the handlers that InitializeComponent
            // wires all use _f.
            _f = new Funktionen();

            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value can go inside a T-SQL string literal, for example
        /// O'Neil becomes O''Neil. A null value stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the parsed integer as text, or the SQL keyword NULL when parsing fails. For
        /// example "8080" gives 8080, " 42" gives 42 because the default parse allows surrounding
        /// spaces, and "", "80a" or "99999999999" (too large for int) all give NULL.
        /// </summary>
        private static string SqlNumber(string value)
        {
            return int.TryParse(value, out int number) ? number.ToString() : "NULL";
        }

        private void Archivstruktur_wiederherstellen_Load(object sender, EventArgs e)
        {
            // Check-Boxen
            foreach (Control c in Controls)
            {
                // Only the direct children of the control are checked, which are the six option
                // checkboxes. The exact type comparison would skip any subclass of CheckBox.
                if (c.GetType() == typeof(CheckBox))
                {
                    _f.CheckboxImage((CheckBox)c);
                }
            }

            // Sets the initial enabled state of the fields from the unchecked options before the
            // user changes anything.
            EnableFields();
            btnStart.FlatAppearance.BorderColor = _f.Turkis;

            // Appends a fresh entry to the shared Tresordaten list. Later code reads index 0, and
            // reads index 1 only after checking that Count is greater than 1.
            ReadSettings.Tresordaten.Add(new Tresordaten());
        }

        /// <summary>
        /// Each option toggle refreshes its checkbox and then recomputes the enabled fields for the
        /// whole new set of options.
        /// </summary>
        private void chkCVS_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            EnableFields();
        }

        private void chkRegClient_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            EnableFields();
        }

        private void chkUpdateDatabase_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            EnableFields();
        }

        private void chkUpdateVaultView_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            EnableFields();
        }

        private void chkRegistryUpdateArchive_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            EnableFields();
        }

        private void chkArchiveFolder_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            EnableFields();
        }

        private void cboDatabase_DropDown(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Clears the list first so that opening the drop-down again rebuilds it instead of
                // adding duplicates.
                cboDatabase.Items.Clear();

                // Lists every database on the server and keeps only the names that
                // SQLPDMTableCheck accepts. The first column of each row is taken as the name.
                System.Data.DataTable tblDatabases = _f.FillData("sys.databases", "");
                for (int i = 0; i < tblDatabases.Rows.Count; i++)
                {
                    string curDatabase = tblDatabases.Rows[i].ItemArray[0].ToString();
                    if (_f.SQLPDMTableCheck(curDatabase))
                    {
                        _ = cboDatabase.Items.Add(curDatabase);
                    }
                }
            }
            catch (Exception)
            {
            }

            // The catch above is empty, so this line runs even after a failure. The list then
            // keeps whatever names were added before the error.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Also called directly from btnStart_Click to reload the fields after a run. The existence
        /// check uses _f.Database, which cboDatabase_TextChanged sets, while the read below uses
        /// the combo text.
        /// </summary>
        public void cboDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_f.SQLCheckDatabaseExists(_f.Database))
            {
                // Reads the vault data for the chosen database into slot 0; the lines below then
                // copy it from _f into the fields. Both combos switch to DropDownList so that only
                // listed entries can be chosen, and cboDatabase_TextChanged switches them back to
                // free text when the database is cleared.
                _f.ReadVaultData(cboDatabase.Text, 0);
                cboArchiveRootPathDB.DropDownStyle = ComboBoxStyle.DropDownList;
                cboArchiveServer.DropDownStyle = ComboBoxStyle.DropDownList;

                txtTresorname.Text = _f.Vaultname;
                txtPort.Text = _f.Port;

                txtcurrentvault.Text = _f.Vaultname;
                txtcurrentvaultid.Text = _f.VaultID;
                txtcurrentorderdata.Text = _f.OrderData;
                txtcurrenttimestamp.Text = _f.TimeStamp;

                // When the query returns 1, the server list holds the server name from the
                // database plus this machine's name, unless that name is already in the list.
                if (_f.SQLQueryInt("UseCVS", _f.Database) == 1)
                {
                    cboArchiveServer.Items.Clear();
                    _ = cboArchiveServer.Items.Add(_f.SQLQuery("Servername", _f.Database));
                    if (!cboArchiveServer.Items.Contains(Environment.MachineName))
                    {
                        _ = cboArchiveServer.Items.Add(Environment.MachineName);
                    }

                    // Items.Clear left no selection, so selecting index 0 counts as a change and
                    // runs cboArchiveServer_SelectedIndexChanged, which fills the root-path combo.
                    cboArchiveServer.SelectedIndex = 0;

                    // Records the current server as the old name, so that the next database update
                    // takes the rename branch.
                    ArchivserverOld = _f.Archiveserver;
                }
                else
                {
                    cboArchiveServer.Items.Clear();
                    // Lists every archive server row in the database, sorted by name. The local
                    // machine name is added if it is not already listed.
                    string sql = "SELECT ID,Servername FROM dbo.PDMSE_Archive_Servers ORDER BY Servername";
                    System.Data.DataTable tblArchivserver = _f.FillData(sql, _f.Database);
                    for (int i = 0; i < tblArchivserver.Rows.Count; i++)
                    {
                        _ = cboArchiveServer.Items.Add(tblArchivserver.Rows[i]["Servername"].ToString());
                    }

                    if (!cboArchiveServer.Items.Contains(Environment.MachineName))
                    {
                        _ = cboArchiveServer.Items.Add(Environment.MachineName);
                    }

                    // Without CVS, no server is preselected, and no old name from another
                    // database is kept, so the update finds the rows by port, root path and vault.
                    cboArchiveServer.Text = "";
                    ArchivserverOld = null;
                    cboArchiveRootPathDB.SelectedItem = null;
                    txtArchiveRootPath.Text = "";
                }

                // Only warns and does not stop loading, so the user can still go on with existing
                // network view rows present.
                if (_f.SQLQueryInt("SELECT COUNT(*) AS Counts FROM dbo.PDMSE_CVS_Networkview", _f.Database) >= 1)
                {
                    _ = MessageBox.Show("Es wurden Datenbankeinträge für CVS-Netzwerkansicht in diesem Tresor gefunden!\nWenn Sie Netzwerkansicht erstellen wollen, löschen Sie bitte zuerst diese Einträge",
                            "Warnung",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                }

                // Called last so that the enabled state and field colours reflect the values just
                // loaded, including the cbonewvault rule that needs a database name.
                EnableFields();
            }
        }

        private void cbonewvault_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The empty entry added in cbonewvault_DropDown leads here.
            if (string.IsNullOrEmpty(cbonewvault.Text))
            {
                // Slot 1 is replaced only if it exists. A blank Tresordaten then fails the
                // all-fields-filled test in btnStart_Click, so no vault ID is copied.
                if (ReadSettings.Tresordaten.Count > 1)
                {
                    ReadSettings.Tresordaten[1] = new Tresordaten();
                }

                txtnewvaultid.Text = "";
                txtneworderdata.Text = "";
                txtnewtimestamp.Text = "";
                return;
            }

            // Loads the chosen vault's data into slot 1 and shows its ID, order data and time
            // stamp. These three values and the vault name must all be non-empty before the
            // database update copies them.
            _f.ReadVaultData(cbonewvault.Text, 1);
            txtnewvaultid.Text = ReadSettings.Tresordaten[1].TresorID;
            txtneworderdata.Text = ReadSettings.Tresordaten[1].OrderData;
            txtnewtimestamp.Text = ReadSettings.Tresordaten[1].TimeStamp;
        }

        private void cbonewvault_DropDown(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            cbonewvault.Items.Clear();
            // The leading empty entry lets the user clear the target vault, which blanks the new
            // ID fields and the target's data in slot 1.
            _ = cbonewvault.Items.Add("");
            // Builds the same filtered database list as cboDatabase_DropDown, but after the
            // leading empty entry and without a try/catch around the query.
            System.Data.DataTable tblDatabases = _f.FillData("sys.databases", "");
            for (int i = 0; i < tblDatabases.Rows.Count; i++)
            {
                string curDatabase = tblDatabases.Rows[i].ItemArray[0].ToString();
                if (_f.SQLPDMTableCheck(curDatabase))
                {
                    _ = cbonewvault.Items.Add(curDatabase);
                }
            }

            Cursor.Current = Cursors.Default;
        }

        private void cboArchiveServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty server text is ignored, so clearing the combo leaves the root-path list
            // unchanged.
            if (!string.IsNullOrEmpty(cboArchiveServer.Text))
            {
                ReadSettings.Tresordaten[0].ArchivServerName = cboArchiveServer.Text;
                cboArchiveRootPathDB.Items.Clear();
                txtArchiveRootPath.Text = "";
                // Looks up the root path stored for the current server. _f.Archiveserver was
                // already set from this combo's text by its TextChanged handler.
                string rootpath = _f.SQLQuery("SELECT ArchiveRootpath FROM dbo.PDMSE_Archive_Servers WHERE Servername = '" + SqlText(_f.Archiveserver) + "'", _f.Database);
                if (!string.IsNullOrEmpty(rootpath)) // Aus der Datenbank
                {
                    // When the database has a root path, that single entry is listed and selected,
                    // which runs cboArchiveRootPathDB_SelectedIndexChanged.
                    _ = cboArchiveRootPathDB.Items.Add(rootpath);
                    _f.ArchiveRootpathDB = cboArchiveRootPathDB.Items[0].ToString();
                    cboArchiveRootPathDB.SelectedIndex = 0;
                }
                else // Aus der Registry auslesen
                {
                    // Without a database entry, every second-level key under Vault names becomes
                    // one item in the form "key\subkey". For example, a key ArchiveA with subkeys
                    // V1 and V2 gives the items "ArchiveA\V1" and "ArchiveA\V2".
                    string keyName = @"SOFTWARE\WOW6432Node\Solidworks PDM WGCL\Vault names";
                    using (Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyName))
                    {
                        if (regkey != null)
                        {
                            foreach (string subkey in regkey.GetSubKeyNames())
                            {
                                keyName = @"SOFTWARE\WOW6432Node\Solidworks PDM WGCL\Vault names\" + subkey;
                                using (Microsoft.Win32.RegistryKey regkey2 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyName))
                                {
                                    foreach (string subkey2 in regkey2.GetSubKeyNames())
                                    {
                                        _ = cboArchiveRootPathDB.Items.Add(subkey + "\\" + subkey2);
                                        // Each pass points _f.ArchiveRootpathDB at the first item
                                        // and selects it again. The count check after the loop
                                        // decides what stays selected.
                                        _f.ArchiveRootpathDB = cboArchiveRootPathDB.Items[0].ToString();
                                        cboArchiveRootPathDB.SelectedIndex = 0;
                                    }
                                }
                            }
                        }
                    }

                    // With several candidates the text is blanked so the user has to choose one; a
                    // single candidate stays selected.
                    if (cboArchiveRootPathDB.Items.Count > 1)
                    {
                        cboArchiveRootPathDB.Text = "";
                        txtArchiveRootPath.Text = "";
                    }
                    else if (cboArchiveRootPathDB.Items.Count == 1)
                    {
                        cboArchiveRootPathDB.SelectedIndex = 0;
                    }
                }

                // Recomputes the enabled fields and colours now that the server and root-path
                // fields have changed.
                EnableFields();
            }
        }

        private void cboArchiveRootPathDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This checks the registry key of the chosen entry. Its default value becomes the
            // archive root path used for registry entries and folder creation.
            _f.ArchiveRootpathDB = cboArchiveRootPathDB.Text;
            // The same key is tested again below, so the outer test is what decides between
            // reading the path and showing the error message.
            if (_f.CheckRegKeyLM(@"SOFTWARE\WOW6432Node\Solidworks PDM WGCL\Vault names\" + _f.ArchiveRootpathDB))
            {
                if (!string.IsNullOrEmpty(cboArchiveRootPathDB.Text))
                {
                    string sReadPath = @"SOFTWARE\WOW6432Node\Solidworks PDM WGCL\Vault names\" + _f.ArchiveRootpathDB;
                    if (_f.CheckRegKeyLM(sReadPath))
                    {
                        using (Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sReadPath))
                        {
                            // Both the text box and _f.ArchiveRootpath receive the default value,
                            // because the registry and folder steps in btnStart_Click read
                            // _f.ArchiveRootpath.
                            txtArchiveRootPath.Text = regkey.GetValue("").ToString();
                            _f.ArchiveRootpath = txtArchiveRootPath.Text;
                        }
                    }
                }
            }
            else
            {
                _ = MessageBox.Show("Der Eintrag " + lblArchiveRootPathDB.Text + " ist in der Registry leer! (LocalMachine\nWenn Sie den benötigen, lassen Sie ihn von Ihrem Systemadministrator bearbeiten.",
                    "Fehler",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                txtArchiveRootPath.Text = "";
                // Checking this option runs its CheckedChanged handler, which enables the
                // root-path combo for editing by hand.
                chkUpdateDatabase.Checked = true;
            }
        }

        private void EnableFields()
        {
            // Everything is disabled first and then each checked option turns on the fields it
            // needs, so the result is the union over all checked options. For example, with only
            // chkRegClient checked, only txtTresorname and cboArchiveServer are enabled. Without
            // this reset, unchecking an option would leave its fields enabled.
            cboDatabase.Enabled = false;
            txtTresorname.Enabled = false;
            txtPort.Enabled = false;
            cboArchiveServer.Enabled = false;
            txtLocalView.Enabled = false;
            cboArchiveRootPathDB.Enabled = false;
            btnLocalView.Enabled = false;
            cbonewvault.Enabled = false;
            txtcurrentvaultid.Enabled = false;

            if (chkCVS.Checked)
            {
                txtLocalView.Enabled = true;
                btnLocalView.Enabled = true;
                txtTresorname.Enabled = true;
                txtcurrentvaultid.Enabled = true;
                cboDatabase.Enabled = true;
                cboArchiveServer.Enabled = true;
                txtPort.Enabled = true;
            }
            if (chkRegClient.Checked)
            {
                txtTresorname.Enabled = true;
                cboArchiveServer.Enabled = true;
            }

            if (chkUpdateDatabase.Checked)
            {
                txtTresorname.Enabled = true;
                cboDatabase.Enabled = true;
                cboArchiveServer.Enabled = true;
                cboArchiveRootPathDB.Enabled = true;
                txtPort.Enabled = true;

                // Choosing a target vault is allowed only when the database update is checked and
                // a source database is named.
                if (!string.IsNullOrEmpty(cboDatabase.Text))
                {
                    cbonewvault.Enabled = true;
                }
            }

            if (chkUpdateVaultView.Checked)
            {
                cboDatabase.Enabled = true;
                txtTresorname.Enabled = true;
                cboArchiveServer.Enabled = true;
                txtPort.Enabled = true;
                txtLocalView.Enabled = true;
                btnLocalView.Enabled = true;
            }

            if (chkRegistryUpdateArchive.Checked)
            {
                txtTresorname.Enabled = true;
                cboArchiveServer.Enabled = true;
                cboDatabase.Enabled = true;
            }
            if (chkArchiveFolder.Checked)
            {
                txtTresorname.Enabled = true;
                cboDatabase.Enabled = true;
            }

            // Colours are refreshed for every field, including ones that are now disabled.
            _f.CheckColor(txtTresorname);
            _f.CheckColor(cboDatabase);
            _f.CheckColor(txtcurrentvaultid);
            _f.CheckColor(txtPort);
            _f.CheckColor(cboArchiveServer);
            _f.CheckColor(txtLocalView);
            _f.CheckColor(txtArchiveRootPath);
            _f.CheckColor(cboArchiveRootPathDB);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Collects failures from the registry, file and folder steps. Each failure is shown
            // where it happens, and the flag picks the summary message at the end.
            bool notrufen = false;
            // Every validation block runs before any action, so the first missing required field
            // stops the whole run before anything is written. A field that several checked options
            // need is checked once per option.
            if (chkCVS.Checked || chkUpdateVaultView.Checked)
            {
                if (!_f.CheckFieldsMessage(cboDatabase, lblDatabase))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(txtLocalView, lblLocalView))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(txtTresorname, lblTresorname))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(txtcurrentvaultid, lblcurrentvaultid))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(cboArchiveServer, lblArchiveServer))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(txtPort, lblPort))
                {
                    return;
                }
            }
            if (chkRegistryUpdateArchive.Checked)
            {
                if (!_f.CheckFieldsMessage(cboDatabase, lblDatabase))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(txtTresorname, lblTresorname))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(cboArchiveServer, lblArchiveServer))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(txtcurrentvaultid, lblcurrentvaultid))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(txtArchiveRootPath, lblArchivePath))
                {
                    return;
                }
            }

            if (chkUpdateVaultView.Checked)
            {
                if (!_f.CheckFieldsMessage(cboDatabase, lblDatabase))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(txtTresorname, lblTresorname))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(cboArchiveServer, lblArchiveServer))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(txtPort, lblPort))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(txtLocalView, lblLocalView))
                {
                    return;
                }
            }

            if (chkRegClient.Checked)
            {
                if (!_f.CheckFieldsMessage(txtTresorname, lblTresorname))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(cboArchiveServer, lblArchiveServer))
                {
                    return;
                }
            }

            if (chkUpdateDatabase.Checked)
            {
                if (!_f.CheckFieldsMessage(cboDatabase, lblDatabase))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(txtTresorname, lblTresorname))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(txtcurrentvaultid, lblcurrentvaultid))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(cboArchiveServer, lblArchiveServer))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(cboArchiveRootPathDB, lblArchiveRootPathDB))
                {
                    return;
                }

                if (!_f.CheckFieldsMessage(txtPort, lblPort))
                {
                    return;
                }
            }

            // Registry.SetValue with a full HKEY path creates missing keys. Any exception in this
            // block skips the rest of the block and is reported as a missing-admin-rights message.
            if (chkRegistryUpdateArchive.Checked)
            {
                try
                {
                    string prefix = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Solidworks PDM WGCL\Vault names\";
                    string reg2 = txtTresorname.Text;
                    string details = prefix + reg2;

                    // Pfad für den Vault
                    Microsoft.Win32.Registry.SetValue(details, "Name", _f.Vaultname);
                    Microsoft.Win32.Registry.SetValue(details, "Description", "");
                    Microsoft.Win32.Registry.SetValue(details, "AppDataPath", "");
                    Microsoft.Win32.Registry.SetValue(details, "DatabaseServer", _f.SQLServer);
                    Microsoft.Win32.Registry.SetValue(details, "DatabaseName", _f.Database);
                    Microsoft.Win32.Registry.SetValue(details, "VaultGuid", _f.VaultID);

                    // Unterordner
                    string prefix2 = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Solidworks PDM WGCL\Vault names\" + _f.Vaultname;
                    reg2 = "Folders";
                    details = prefix2 + @"\" + reg2;
                    string[] vordefiniertefolder = { "_CommonFiles", "_Documentation", "_Models", "_CVS", "_CVS\\TraceCache", "_3DPrint_Repo", "Cilindrix3D", "Cilindrix3D\\meshpath", "_CVS\\Persistence1", "_VeroPlugin_Images", "LogFiles", "_Stlpath", "3D_ProConfig", "_3mfs_Repo", "_VREFiles", "Eigene Sol-Dateipfade" };

                    // Each value name is "Folders" joined with the folder name, and its data is
                    // the full path under the archive root. For example, with root D:\Archive and
                    // vault V1, the value Folders_Models holds D:\Archive\V1\_Models.
                    for (int i = 0; i < vordefiniertefolder.Length; i++)
                    {
                        Microsoft.Win32.Registry.SetValue(details, reg2 + vordefiniertefolder[i], (_f.ArchiveRootpath + @"\" + _f.Vaultname + @"\" + vordefiniertefolder[i]));
                    }

                    // Tresor in die Liste des passenden Archivpfads eintragen
                    string archivregPath = @"SOFTWARE\WOW6432Node\Solidworks PDM WGCL\Vault names";
                    // Opens Vault names for writing and walks over the key names listed in its
                    // default multi-string value. If that value is missing or not a string array,
                    // the list constructor gets null and throws, and the outer catch reports it.
                    using (Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(archivregPath, true))
                    {
                        if (rk != null)
                        {
                            foreach (string subkeyname in new System.Collections.Generic.List<string>(rk.GetValue("") as string[]))
                            {
                                using (Microsoft.Win32.RegistryKey rk2 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(archivregPath + @"\" + subkeyname, true))
                                {
                                    string path = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Solidworks PDM WGCL\Vault names\" + subkeyname, "", "");
                                    // Only the archive key whose default value exactly matches the
                                    // current root path gets the vault added. The comparison is
                                    // ordinal, so D:\Archive and D:\Archive\ do not match.
                                    if (path == _f.ArchiveRootpath)
                                    {
                                        try
                                        {
                                            // Adds the vault name once, keeps the list sorted and
                                            // writes it back as a multi-string.
                                            System.Collections.Generic.List<string> val = new System.Collections.Generic.List<string>(rk2.GetValue("") as string[]);
                                            if (!val.Contains(_f.Vaultname))
                                            {
                                                val.Add(_f.Vaultname);
                                                val.Sort();
                                                rk2.SetValue("", val.ToArray(), Microsoft.Win32.RegistryValueKind.MultiString);
                                            }
                                        }
                                        catch
                                        {
                                            // Reached when the key has no usable default value
                                            // (the list constructor throws on null). The list is
                                            // then written fresh with only this vault.
                                            System.Collections.Generic.List<string> val = new System.Collections.Generic.List<string>();
                                            val.Add(_f.Vaultname);
                                            rk2.SetValue("", val.ToArray(), Microsoft.Win32.RegistryValueKind.MultiString);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                    _ = MessageBox.Show("Pfade für Registryeinträge wurden nicht geschrieben.\nVermutlich sind Sie nicht als Admin angemeldet!",
                        "Hinweis",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    notrufen = true;
                }
            }

            // One dialog is shared by the cache export and the client .reg export. Its FileName
            // tells the later step whether a cache file was already saved.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (chkCVS.Checked)
            {
                // Builds the cache lines in a fixed order. For vault V1 the section header is
                // [Vault_V1] and the GUID line is upper-cased. The VaultName line takes the
                // database name, not the vault name.
                System.Collections.ArrayList filelines = new System.Collections.ArrayList() { "[Settings]", @"LocalViewPath=" + _f.LocalViewPath, "UseServer=1", @"[Vault_" + _f.Vaultname + @"]", @"GUID=" + _f.VaultID.ToUpper(), @"VaultName=" + _f.Database, @"DatabaseServer=" + _f.SQLServer, @"RemoteServer=" + _f.Archiveserver, @"ServerPort=" + _f.Port };
                sfd.Filter = "Cache Dateien|*.cache";
                sfd.FilterIndex = 2;
                sfd.FileName = "User Settings_" + _f.Vaultname + ".cache";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    using (var outputFile = new System.IO.StreamWriter(sfd.FileName))
                    {
                        foreach (string line in filelines)
                        {
                            outputFile.WriteLine(line);
                        }
                    }
                }
                else
                {
                    // Cancelling clears the name so that the client export below opens its own
                    // dialog instead of reusing a folder.
                    sfd.FileName = "";
                }
            }

            if (chkUpdateVaultView.Checked)
            {
                try
                {
                    // The same six values are written under two General keys. ServerPort and
                    // UseServer are stored as DWORD, so a port text that cannot be converted makes
                    // SetValue throw and lands in the catch. LocalViewPath gets the vault name
                    // appended, for example C:\PDM plus V1 gives C:\PDM\V1.
                    string prefix3 = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Solidworks\Solidworks PDM Professional\General";
                    string reg3 = _f.Vaultname;
                    string details2 = prefix3 + @"\" + reg3;

                    // Pfad für den Vault
                    Microsoft.Win32.Registry.SetValue(details2, "VaultName", _f.Vaultname);
                    Microsoft.Win32.Registry.SetValue(details2, "DatabaseServer", _f.SQLServer);
                    Microsoft.Win32.Registry.SetValue(details2, "RemoteServer", _f.Archiveserver);
                    Microsoft.Win32.Registry.SetValue(details2, "ServerPort", _f.Port, Microsoft.Win32.RegistryValueKind.DWord);
                    Microsoft.Win32.Registry.SetValue(details2, "LocalViewPath", _f.LocalViewPath + @"\" + _f.Vaultname);
                    Microsoft.Win32.Registry.SetValue(details2, "UseServer", "1", Microsoft.Win32.RegistryValueKind.DWord);

                    string prefix4 = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Solidworks\Solidworks PDM\General";
                    reg3 = _f.Vaultname;
                    string details3 = prefix4 + @"\" + reg3;

                    // Pfad für den Vault
                    Microsoft.Win32.Registry.SetValue(details3, "VaultName", _f.Vaultname);
                    Microsoft.Win32.Registry.SetValue(details3, "DatabaseServer", _f.SQLServer);
                    Microsoft.Win32.Registry.SetValue(details3, "RemoteServer", _f.Archiveserver);
                    Microsoft.Win32.Registry.SetValue(details3, "ServerPort", _f.Port, Microsoft.Win32.RegistryValueKind.DWord);
                    Microsoft.Win32.Registry.SetValue(details3, "LocalViewPath", _f.LocalViewPath + @"\" + _f.Vaultname);
                    Microsoft.Win32.Registry.SetValue(details3, "UseServer", "1", Microsoft.Win32.RegistryValueKind.DWord);
                }
                catch
                {
                    _ = MessageBox.Show("Registryeinträge für den VaultView wurden nicht geschrieben!\nAciten auf 2014, und 2015 wurden nicht angepasst.\nVermutlich sind Sie nicht als Admin ange meldet!",
                        "Hinweis",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    notrufen = true;
                }
            }

            if (chkRegClient.Checked)
            {
                // Nine lines: a header, a blank line, and two sections, each with DatabaseServer
                // ending in \MSSQLSERVER and RemoteServer ending in \PDMWorks Enterprise.
                System.Collections.ArrayList filelines = new System.Collections.ArrayList() {
                    "[pdmw]",
                    "",
                    @"[Vault names\" + _f.Vaultname + "]",
                    @"DatabaseServer=" + _f.SQLServer + @"\MSSQLSERVER",
                    @"RemoteServer=" + _f.Archiveserver + @"\PDMWorks Enterprise",
                    "",
                    @"[pdm-host.example\Solidworks PDM Vault Utility\Vault names\" + _f.Vaultname + "]",
                    @"DatabaseServer=" + _f.SQLServer + @"\MSSQLSERVER",
                    @"RemoteServer=" + _f.Archiveserver + @"\PDMWorks Enterprise"
                };

                // SaveFileDialog.FileName is non-empty only if the cache export above ran and was
                // confirmed. In that case the .reg file is written next to the cache file without
                // asking again.
                if (string.IsNullOrEmpty(sfd.FileName)) // Beim vorherigen Export Views wurde der Dateiname schon festgelegt
                {
                    sfd.Filter = "Registry Dateien|*.reg";
                    sfd.FilterIndex = 2;
                    sfd.FileName = @"Client_Vaultname_" + _f.Vaultname + ".reg";

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        using (var outputFile = new System.IO.StreamWriter(sfd.FileName))
                        {
                            foreach (string line in filelines)
                            {
                                outputFile.WriteLine(line);
                            }
                        }
                    }
                }
                else
                {
                    // Reuses the folder of the saved cache file. For example, D:\Export\User
                    // Settings_V1.cache leads to D:\Export\Client_Vault_V1.reg, a different name
                    // from the Client_Vaultname_ default offered in the dialog branch.
                    sfd.FileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(sfd.FileName), @"Client_Vault_" + _f.Vaultname + ".reg");
                    using (var outputFile = new System.IO.StreamWriter(sfd.FileName))
                    {
                        foreach (string line in filelines)
                        {
                            outputFile.WriteLine(line);
                        }
                    }
                }
            }

            if (chkUpdateDatabase.Checked)
            {
                string sql = "";
                bool tresoridfound = false;

                // With no old server name, only rows with matching port, database root path and
                // vault name are renamed. SqlNumber turns an invalid port into NULL, and a
                // comparison with NULL is true for no row.
                if (string.IsNullOrEmpty(ArchivserverOld))
                {
                    sql = "UPDATE dbo.PDMSE_Archive_Servers SET Servername = '" + SqlText(_f.Archiveserver) + "' WHERE ServerPort = " + SqlNumber(_f.Port) + " AND ArchiveRootpath = '" + SqlText(_f.ArchiveRootpathDB) + "' AND Vaultname = '" + SqlText(_f.Vaultname) + "'";
                }
                else
                {
                    // With an old name, the server is renamed first; the following statements then
                    // match on the new name, so this line has to come first.
                    sql = "UPDATE dbo.PDMSE_Archive_Servers SET Servername = '" + SqlText(_f.Archiveserver) + "' WHERE Servername = '" + SqlText(ArchivserverOld) + "'";
                    sql = sql + Environment.NewLine + "UPDATE dbo.PDMSE_Archive_Servers SET ArchiveRootpath = '" + SqlText(ReadSettings.Tresordaten[0].ArchivRootpfadDatenbank) + "' WHERE Servername = '" + SqlText(_f.Archiveserver) + "'";
                    sql = sql + Environment.NewLine + "UPDATE dbo.PDMSE_CVS_Networkview SET Port = " + SqlNumber(_f.Port) + " WHERE Servername = '" + SqlText(_f.Archiveserver) + "'";
                    sql = sql + Environment.NewLine + "UPDATE dbo.Users SET ServerName = '" + SqlText(_f.Vaultname) + "' WHERE ServerName = '" + SqlText(_f.Archiveserver) + "'";
                }

                // These three statements have no WHERE clause, so they change every row of their
                // tables. FilesystemPort is written as a quoted string, not through SqlNumber.
                sql = sql + Environment.NewLine + "UPDATE dbo.Files SET ArchiveServer = '" + SqlText(_f.Archiveserver) + "'";
                sql = sql + Environment.NewLine + "UPDATE dbo.PDMSE_Archive_Servers SET ArchiveRootpath = '" + SqlText(cboArchiveRootPathDB.Text) + "'";
                sql = sql + Environment.NewLine + "UPDATE dbo.Files SET FilesystemPort = '" + SqlText(_f.Port) + "'";
                // The vault ID, order data and time stamp are copied from slot 1 only when all
                // four target fields are filled, and then into every row of dbo.Databases.
                if (ReadSettings.Tresordaten.Count > 1 && !string.IsNullOrEmpty(ReadSettings.Tresordaten[1].Tresorname) && !string.IsNullOrEmpty(ReadSettings.Tresordaten[1].TresorID) && !string.IsNullOrEmpty(ReadSettings.Tresordaten[1].OrderData) && !string.IsNullOrEmpty(ReadSettings.Tresordaten[1].TimeStamp))
                {
                    sql = sql + Environment.NewLine + "UPDATE dbo.Databases SET VaultID = '" + SqlText(ReadSettings.Tresordaten[1].TresorID) + "'";
                    sql = sql + Environment.NewLine + "UPDATE dbo.Databases SET OrderData = '" + SqlText(ReadSettings.Tresordaten[1].OrderData) + "'";
                    sql = sql + Environment.NewLine + "UPDATE dbo.Databases SET TimeStamp = '" + SqlText(ReadSettings.Tresordaten[1].TimeStamp) + "'";
                    tresoridfound = true;
                }

                sql = sql + Environment.NewLine + "UPDATE dbo.Server_Database SET Vaultname = '" + SqlText(_f.Vaultname) + "'";
                // Constraint checking is turned off on all tables around the Vaultname update,
                // then turned back on WITH CHECK, which also re-checks the rows already in the
                // tables. All statements go to the server as one batch, separated by newlines.
                sql = sql + Environment.NewLine + "EXEC sys.sp_MSforeachtable @command1='ALTER TABLE ? NOCHECK CONSTRAINT ALL'";
                sql = sql + Environment.NewLine + "UPDATE dbo.PDMSE_Archive_Servers SET Vaultname = '" + SqlText(_f.Vaultname) + "'";
                sql = sql + Environment.NewLine + "EXEC sys.sp_MSforeachtable @command1='ALTER TABLE ? WITH CHECK CHECK CONSTRAINT ALL'";
                // The return value is not read, so this step never changes notrufen or the summary
                // message.
                _ = _f.SQLExecute(sql, _f.Database);

                if (tresoridfound) // In den Registry-Einträgen des Vaults die TresorID anpassen
                {
                    string regpath = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Solidworks PDM WGCL\Vault names";
                    string tresordesc = _f.Vaultname;
                    string prefix = regpath + @"\" + tresordesc;
                    string details = null;
                    // Writes the new vault ID into the Name value of the vault's registry key. The
                    // key is then opened read-only to find the .reg file.
                    Microsoft.Win32.Registry.SetValue(prefix, "Name", ReadSettings.Tresordaten[1].TresorID);
                    prefix = @"SOFTWARE\WOW6432Node\Solidworks PDM WGCL\Vault names" + @"\" + tresordesc;

                    // Registry öffnen
                    Microsoft.Win32.RegistryKey temprk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(prefix, false);
                    if (temprk != null)
                    {
                        try
                        {
                            // The file name is the DatabaseName registry value plus .reg, a
                            // relative path resolved against the current working directory. If the
                            // value is missing, ToString throws and the catch sets notrufen.
                            details = temprk.GetValue("DatabaseName").ToString() + ".reg";
                            if (System.IO.File.Exists(details))
                            {
                                System.IO.FileInfo fi = new System.IO.FileInfo(details);
                                // Dateiattribute Hidden löschen
                                fi.Attributes &= ~System.IO.FileAttributes.Hidden;
                                string[] lines = System.IO.File.ReadAllLines(details);
                                for (int i = 0; i < lines.Length; i++)
                                {
                                    // Every section header starting with [SOFTWARE is replaced by
                                    // the vault key with the upper-cased new ID. For example, an
                                    // ID of ab12 gives [SOFTWARE\WOW6432Node\Solidworks PDM
                                    // WGCL\Vault names\AB12].
                                    if (lines[i].StartsWith("[SOFTWARE"))
                                    {
                                        lines[i] = "[SOFTWARE\\WOW6432Node\\Solidworks PDM WGCL\\Vault names\\" + ReadSettings.Tresordaten[1].TresorID.ToUpper() + "]";
                                    }
                                }
                                System.IO.File.WriteAllLines(details, lines);
                                fi.Attributes |= System.IO.FileAttributes.Hidden;
                            }
                        }
                        catch
                        {
                            notrufen = true;
                        }

                        temprk.Close();
                    }
                }

                // After an update, the current server becomes the old name, so a second run
                // renames from it.
                ArchivserverOld = _f.Archiveserver;
            }
            if (chkArchiveFolder.Checked)
            {
                string[] folders = { "_CommonFiles", "_Documentation", "_Models", "_CVS", "_CVS\\TraceCache", "_3DPrint_Repo", "Cilindrix3D", "Cilindrix3D\\meshpath", "_CVS\\Persistence1", "_VeroPlugin_Images", "LogFiles", "_Stlpath", "3D_ProConfig", "_3mfs_Repo", "_VREFiles", "Eigene Sol-Dateipfade" };

                for (int i = 0; i < folders.Length; i++)
                {
                    // Folder names are upper-cased here, while the registry Folders values keep
                    // the original case. For example, _Models becomes D:\Archive\V1\_MODELS.
                    // CreateDirectory also creates missing parents, so _CVS\TraceCache creates
                    // _CVS as well.
                    string folderpath = _f.ArchiveRootpath + @"\" + _f.Vaultname + @"\" + folders[i].ToUpper();
                    var filepath = new System.IO.DirectoryInfo(folderpath);

                    if (!filepath.Exists)
                    {
                        try
                        {
                            _ = System.IO.Directory.CreateDirectory(folderpath);
                        }
                        catch
                        {
                            notrufen = true;
                            // A folder that cannot be created is shown and ends the loop; the
                            // summary message below then reports the failure.
                            _ = MessageBox.Show("Ordner wurde nicht erstellt: " + folderpath, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                    }
                }

                // VersionHistory-Ordner
                string versionhist = _f.ArchiveRootpath + @"\Datenarchiv" + @"\" + _f.Vaultname + @"\VersionHistory";
                var folderpath2 = new System.IO.DirectoryInfo(versionhist);
                if (!folderpath2.Exists)
                {
                    try
                    {
                        _ = System.IO.Directory.CreateDirectory(versionhist);
                    }
                    catch
                    {
                        notrufen = true;
                        _ = MessageBox.Show("Ordner wurde nicht erstellt: " + versionhist, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            if (notrufen)
            {
                _ = MessageBox.Show("Einige Einstellungen wurden _nicht_ korrekt angepasst bzw. erstellt!", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                _ = MessageBox.Show("Vorgang erfogreich abgeschlossen!", "Erfolg", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // After any run without the CVS or client export, the database's values are read again
            // into the fields and into ArchivserverOld.
            if (!chkCVS.Checked && !chkRegClient.Checked)
            {
                cboDatabase_SelectedIndexChanged(sender, e);
            }
        }

        private void txtTresorname_TextChanged(object sender, EventArgs e)
        {
            _f.CheckColor(txtTresorname);
            // Each edit handler recolours its field and copies the text into _f; btnStart_Click
            // reads only these copies.
            _f.Vaultname = txtTresorname.Text;
        }

        private void cboArchiveServer_TextChanged(object sender, EventArgs e)
        {
            _f.CheckColor(cboArchiveServer);
            _f.Archiveserver = cboArchiveServer.Text;
        }
        private void cboArchiveRootPathDB_TextChanged(object sender, EventArgs e)
        {
            _f.CheckColor(cboArchiveRootPathDB);
            _f.ArchiveRootpathDB = cboArchiveRootPathDB.Text;
        }

        /// <summary>
        /// Mirrors txtArchiveRootPath into _f.ArchiveRootpath.
        /// </summary>
        private void cboArchiveRootPath_TextChanged(object sender, EventArgs e)
        {
            _f.CheckColor(txtArchiveRootPath);
            _f.ArchiveRootpath = txtArchiveRootPath.Text;
        }

        private void txtLocalView_TextChanged(object sender, EventArgs e)
        {
            _f.CheckColor(txtLocalView);
            _f.LocalViewPath = txtLocalView.Text;
        }

        private void txtPort_TextChanged(object sender, EventArgs e)
        {
            _f.CheckColor(txtPort);
            _f.Port = txtPort.Text;
        }

        private void txtcurrentvaultid_TextChanged(object sender, EventArgs e)
        {
            _f.CheckColor(txtcurrentvaultid);
            _f.VaultID = txtcurrentvaultid.Text;
        }

        private void btnLocalView_Click(object sender, EventArgs e)
        {
            _f.SelectFolder(txtLocalView, lblLocalView);
            // A selection result of "Netzwerk" is replaced by the UNC prefix \\.
            if (txtLocalView.Text == "Netzwerk")
            {
                txtLocalView.Text = @"\\";
            }

            _f.LocalViewPath = txtLocalView.Text;
        }

        private void cboDatabase_TextChanged(object sender, EventArgs e)
        {
            // Clearing the database empties all fields that depend on it and makes both combos
            // editable again, undoing the DropDownList setting from
            // cboDatabase_SelectedIndexChanged.
            if (string.IsNullOrEmpty(cboDatabase.Text))
            {
                cboArchiveRootPathDB.DropDownStyle = ComboBoxStyle.DropDown;
                cboArchiveServer.DropDownStyle = ComboBoxStyle.DropDown;
                txtTresorname.Text = "";
                txtPort.Text = "";
                cboArchiveServer.Items.Clear();
                cboArchiveServer.Text = "";
                txtArchiveRootPath.Text = "";
                cboArchiveRootPathDB.Items.Clear();
                cboArchiveRootPathDB.Text = "";
            }

            // Runs for every text change, including the clear above, so _f.Database always matches
            // the combo.
            _f.Database = cboDatabase.Text;
            _f.CheckColor(cboDatabase);
        }
    }
}
