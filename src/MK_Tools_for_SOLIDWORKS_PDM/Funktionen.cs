/*
 * Shared helpers for the program's forms. Properties read and write the first entries of
 * ReadSettings.MainSettings and ReadSettings.Tresordaten, and some of them also write changes
 * straight to the current user's registry. Other routines style checkboxes and input fields, read
 * registry values, convert strings, check online for a newer build, run SQL Server queries and
 * list PDM vault views in combo boxes. Every SQL routine builds its connection string from
 * SQLServer, SQLUser and SQLPassword, and all but SQLPDMTableCheck first call
 * SQLCheckDatabaseExists, so ReadSettings must be loaded before any query. Most failures are shown
 * in a MessageBox and turned into a default return value rather than thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EPDM.Interop.epdm;
using Microsoft.Win32;
using System.Linq;
using System.Net;
using System.Text;

namespace MK_Tools_for_SOLIDWORKS_PDM
{
    /// <summary>
    /// Instances keep only icons, colours, the version string and Views; every setting lives in
    /// ReadSettings, so all instances see the same values.
    /// </summary>
    public class Funktionen
    {
        #region Properties

        /// <summary>
        /// Switch icons loaded once in the constructor and drawn onto checkboxes by CheckboxImage.
        /// </summary>
        private readonly Icon _schalterAn;
        private readonly Icon _schalterAus;
        /// <summary>
        /// Version of the running build, parsed and compared against the downloaded version number
        /// in ProgramUpdate.
        /// </summary>
        public string _myVersion;
        /// <summary>
        /// Background used by CheckColor to mark an empty, enabled field.
        /// </summary>
        public readonly Color Turkis;
        public readonly Color Weiss;
        /// <summary>
        /// White with alpha 0, used for the flat border and checked background of checkboxes so
        /// that only the image is visible.
        /// </summary>
        public readonly Color Transparent;
        public readonly Color Schwarz;
        /// <summary>
        /// Filled by LoadVaultViews; entries are in the same order as the combo box items it adds,
        /// so a SelectedIndex also indexes this array.
        /// </summary>
        public EdmViewInfo[] Views;

        public Funktionen()
        {
            // If no resource has this name, GetObject returns null and the field stays null.
            _schalterAn = (Icon)Properties.Resources.ResourceManager.GetObject("SchalterAn");
            _schalterAus = (Icon)Properties.Resources.ResourceManager.GetObject("SchalterAus");
            _myVersion = Application.ProductVersion;
            Turkis = Color.FromArgb(0, 154, 151);
            Weiss = Color.White;
            Transparent = Color.FromArgb(0, 255, 255, 255);
            Schwarz = Color.Black;
        }

        /// <summary>
        /// The setter turns null into an empty string, so CheckSQLFields treats a cleared server
        /// the same as one never set.
        /// </summary>
        public string SQLServer
        {
            get => ReadSettings.MainSettings[0].sqlServername;
            set => ReadSettings.MainSettings[0].sqlServername = value ?? "";
        }

        public string SQLUser
        {
            get => ReadSettings.MainSettings[0].sqlServeruser;
            set => ReadSettings.MainSettings[0].sqlServeruser = value;
        }

        /// <summary>
        /// Assigning the password also decides whether it persists: the registry gets the
        /// savePassword flag plus a Base64 copy from Encode, or the flag alone with any stored copy
        /// removed.
        /// </summary>
        public string SQLPassword
        {
            get => ReadSettings.MainSettings[0].sqlServerpassword;
            set
            {
                ReadSettings.MainSettings[0].sqlServerpassword = value;

                // The stored copy is written only when saving is switched on and the new password
                // is not empty; every other case goes to the removal branch.
                if (ReadSettings.MainSettings[0].savePassword && ReadSettings.MainSettings[0].sqlServerpassword != "")
                {
                    Registry.SetValue(ReadSettings.keyNameCU, "savePassword", ReadSettings.MainSettings[0].savePassword);
                    Registry.SetValue(ReadSettings.keyNameCU, "sqlServerpassword", Encode(ReadSettings.MainSettings[0].sqlServerpassword));
                }
                else
                {
                    try
                    {
                        Registry.SetValue(ReadSettings.keyNameCU, "savePassword", ReadSettings.MainSettings[0].savePassword);
                        // OpenSubKey returns null when mainRegPath is missing, and DeleteValue
                        // throws when the value does not exist; the empty catch silences both, and
                        // also any failure of the SetValue above.
                        Registry.CurrentUser.OpenSubKey(ReadSettings.mainRegPath, true).DeleteValue("sqlServerpassword");
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Database through Port read and write the first Tresordaten entry in memory only; unlike
        /// LastFunction and the window sizes, none of them writes to the registry.
        /// </summary>
        public string Database
        {
            get => ReadSettings.Tresordaten[0].Datenbank;
            set => ReadSettings.Tresordaten[0].Datenbank = value;
        }

        public string Vaultname
        {
            get => ReadSettings.Tresordaten[0].Tresorname;
            set => ReadSettings.Tresordaten[0].Tresorname = value;
        }

        public string Archiveserver
        {
            get => ReadSettings.Tresordaten[0].ArchivServerName;
            set => ReadSettings.Tresordaten[0].ArchivServerName = value;
        }

        public string ArchiveRootpath
        {
            get => ReadSettings.Tresordaten[0].ArchivRootpfad;
            set => ReadSettings.Tresordaten[0].ArchivRootpfad = value;
        }

        public string ArchiveRootpathDB
        {
            get => ReadSettings.Tresordaten[0].ArchivRootpfadDatenbank;
            set => ReadSettings.Tresordaten[0].ArchivRootpfadDatenbank = value;
        }

        public string VaultID
        {
            get => ReadSettings.Tresordaten[0].TresorID;
            set => ReadSettings.Tresordaten[0].TresorID = value;
        }

        public string OrderData
        {
            get => ReadSettings.Tresordaten[0].OrderData;
            set => ReadSettings.Tresordaten[0].OrderData = value;
        }

        public string TimeStamp
        {
            get => ReadSettings.Tresordaten[0].TimeStamp;
            set => ReadSettings.Tresordaten[0].TimeStamp = value;
        }

        public string LocalViewPath
        {
            get => ReadSettings.Tresordaten[0].PfadLokaleTresoransicht;
            set => ReadSettings.Tresordaten[0].PfadLokaleTresoransicht = value;
        }

        public string Port
        {
            get => ReadSettings.Tresordaten[0].Port;
            set => ReadSettings.Tresordaten[0].Port = value;
        }

        /// <summary>
        /// Each assignment is written at once to the value "letzteFunktion" under
        /// ReadSettings.keyNameCU, so the last function survives a restart.
        /// </summary>
        public string LastFunction
        {
            get => ReadSettings.MainSettings[0].lastFunction;
            set
            {
                ReadSettings.MainSettings[0].lastFunction = value;
                Registry.SetValue(ReadSettings.keyNameCU, "letzteFunktion", ReadSettings.MainSettings[0].lastFunction);
            }
        }

        /// <summary>
        /// Both window dimensions are written to the registry on every assignment, so resize
        /// handlers that set them trigger a registry write each time.
        /// </summary>
        public int WindowSizeHeight
        {
            get => ReadSettings.MainSettings[0].windowSizeHeight;
            set
            {
                ReadSettings.MainSettings[0].windowSizeHeight = value;
                Registry.SetValue(ReadSettings.keyNameCU, "windowSizeHeight", ReadSettings.MainSettings[0].windowSizeHeight);
            }
        }

        public int WindowSizeWidth
        {
            get => ReadSettings.MainSettings[0].windowSizeWidth;
            set
            {
                ReadSettings.MainSettings[0].windowSizeWidth = value;
                Registry.SetValue(ReadSettings.keyNameCU, "windowSizeWidth", ReadSettings.MainSettings[0].windowSizeWidth);
            }
        }

        #endregion

        #region Setting colors

        /// <summary>
        /// The text is cleared so the switch image stands alone. The indeterminate state gets the
        /// same "off" image as unchecked. ToBitmap creates a new bitmap on every call.
        /// </summary>
        public void CheckboxImage(CheckBox checkBox)
        {
            checkBox.Text = "";
            checkBox.FlatAppearance.BorderColor = Transparent;
            checkBox.FlatAppearance.CheckedBackColor = Transparent;
            if (checkBox.CheckState == CheckState.Checked)
            {
                checkBox.Image = _schalterAn.ToBitmap();
            }
            else if (checkBox.CheckState == CheckState.Unchecked)
            {
                checkBox.Image = _schalterAus.ToBitmap();
            }
            else
            {
                checkBox.Image = _schalterAus.ToBitmap();
            }
        }

        /// <summary>
        /// An empty, enabled field turns turquoise with white text to ask for input. A disabled
        /// field, or one with text, gets white with black text. For example, an empty disabled
        /// field stays white.
        /// </summary>
        public void CheckColor(Control field)
        {
            if (string.IsNullOrEmpty(field.Text) && field.Enabled)
            {
                field.BackColor = Turkis;
                field.ForeColor = Weiss;
            }
            else
            {
                field.BackColor = Weiss;
                field.ForeColor = Schwarz;
            }
        }

        #endregion

        #region Registry

        // Registry lesen
        public static string RegistryReadValueCU(string key, string value)
        {
            // A missing key gives a null hive and a null result. An existing key without the value
            // makes GetValue return the "" fallback, so the result is an empty string.
            using (RegistryKey hive = Registry.CurrentUser.OpenSubKey(key, false))
            {
                return hive?.GetValue(value, "").ToString();
            }
        }

        public string RegistryReadValueLM(string key, string value)
        {
            // Returns null both when the key is missing and when the value is missing.
            RegistryKey hive = Registry.LocalMachine.OpenSubKey(key, false);
            string returnvalue;

            if (hive != null)
            {
                try
                {
                    // Without a default, GetValue returns null for a missing value, so ToString
                    // throws and the catch turns that into null.
                    returnvalue = hive.GetValue(value).ToString();
                }
                catch
                {
                    returnvalue = null;
                }
            }
            else
            {
                return null;
            }

            return returnvalue;
        }

        #endregion

        #region Converters

        /// <summary>
        /// Accepts "1"/"0" and "true"/"false" in any letter case. Any other input, including null
        /// or empty, yields defaultvalue. For example, "TRUE" gives true, and "yes" with default
        /// false gives false.
        /// </summary>
        public static bool ConvertToBool(string value, bool defaultvalue)
        {
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (value == "1"
                        || value.ToLower() == bool.TrueString.ToLower())
                    {
                        return true;
                    }

                    if (value == "0" || value.ToLower() == bool.FalseString.ToLower())
                    {
                        return false;
                    }
                }

                // Both remaining branches just return defaultvalue.
                if (defaultvalue)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Anything int.TryParse rejects falls back to defaultvalue. For example, "42" gives 42,
        /// while "4x" or "99999999999" (outside the int range) gives the default.
        /// </summary>
        public static int ConvertToInt(string value, int defaultvalue)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (int.TryParse(value, out var returnvalue))
                {
                    return returnvalue;
                }
            }
            return defaultvalue;
        }

        #endregion

        #region Inet

        // Programm auf aktualisierung prüfen
        public void ProgramUpdate(bool manualUpdate)
        {
            // Without DNS resolution the method does nothing, not even for a manual check, so the
            // user gets no message.
            if (HasConnection())
            {
                try
                {
                    // The text file at updateDownloadpath + ProductName + ".txt" must contain only
                    // a version string such as "1.4.2". Version.TryParse replaces the new
                    // Version() with its out value, which is null when parsing fails.
                    var newestVersion = new Version();
                    Version.TryParse(InetReadFile(ReadSettings.updateDownloadpath + Application.ProductName + ".txt"), out newestVersion);
                    var myVersion = new Version();
                    Version.TryParse(_myVersion, out myVersion);

                    // Versions compare field by field, so 1.2.10 is newer than 1.2.9.
                    // Version.CompareTo returns 1 for a null argument, so an unparsable local
                    // version always leads to the download prompt.
                    if (newestVersion.CompareTo(myVersion) > 0)
                    {
                        if (MessageBox.Show("Eine neuere Programmversion gefunden. Version " + newestVersion?.ToString() + "\nJetzt herunterladen?", @"Neue Programmversion", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // The TLS 1.2 setting applies to the whole process, not only to this
                            // client.
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            WebClient myWebClient = new WebClient();
                            string tempdownloadpath = Path.GetTempPath() + "\\" + Application.ProductName + ".exe";
                            // The no-cache header asks caches between here and the server for a
                            // fresh copy, so an old executable is not downloaded again.
                            myWebClient.Headers.Add("Cache-Control", "no-cache");
                            myWebClient.DownloadFile(ReadSettings.updateDownloadpath + Application.ProductName + ".exe", tempdownloadpath);
                            // The downloaded executable is started first, then Application.Exit
                            // closes this program's windows and ends its message loop.
                            Process.Start(tempdownloadpath);
                            Application.Exit();
                        }
                    }
                    else
                    {
                        // The "already current" notice appears only for a check the user started;
                        // automatic checks stay silent when nothing is newer.
                        if (manualUpdate)
                        {
                            MessageBox.Show(@"Sie verwenden die aktuelle Programmversion.", @"Keine neuere Version verfügbar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(@"Fehler bei der Versionsprüfung: " + ex.Message, @"Versionsprüfung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Treats the ability to resolve one public host name as being online. Only DNS is tested,
        /// no HTTP request is made, and any exception means false.
        /// </summary>
        public static bool HasConnection()
        {
            try
            {
                Dns.GetHostEntry("www.google.com");
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Download errors are not caught here; they reach the caller, and in ProgramUpdate that is
        /// its catch block.
        /// </summary>
        public string InetReadFile(string sURL)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            WebClient client = new WebClient();

            return client.DownloadString(sURL);
        }

        #endregion

        #region SQL querys

        // SQL Abfrage
        public DataTable FillData(string command, string initialcatalog)
        {
            // The table comes back empty and without columns when a precondition fails or the
            // query throws; otherwise it carries the result's columns and rows.
            var returnvalue = new DataTable();
            // CheckSQLFields may ask the user and set SQLServer to this machine, so it must run
            // before SQLServer is used in the check and connection string below.
            if (CheckSQLFields())
            {
                if (SQLCheckDatabaseExists(initialcatalog))
                {
                    string connectionstring = $"Server={SQLServer};initial catalog={initialcatalog};User ID={SQLUser};Password={SQLPassword}";
                    try
                    {
                        using (var connection = new SqlConnection(connectionstring))
                        {
                            connection.Open();
                            using (var sqlCmd = new SqlCommand(command, connection))
                            {
                                using (var reader = sqlCmd.ExecuteReader())
                                {
                                    // DataTable.Load takes both the schema and all rows from the
                                    // reader before the reader is disposed.
                                    returnvalue.Load(reader);
                                }
                            }

                            connection.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("SQL-Datenbankfehler: " + ex.Message, @"SQL-Datenbank", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            return returnvalue;
        }

        // Prüfen ob SQL Server und Zugangsdaten angegeben wurden wurden
        public bool CheckSQLFields()
        {
            // The checks form an else-if chain, so only the first gap is reported. When an empty
            // server is accepted as the local machine, this call returns true without checking the
            // user or the password.
            bool returnvalue = true;

            if (string.IsNullOrEmpty(SQLServer))
            {
                if (MessageBox.Show(@"Es wurde kein SQL-Server angegeben! Als SQL-Server wird der lokale Rechner verwendet, ist dies richtig?", @"SQL-Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Setting SQLServer changes the value in ReadSettings, so later queries also
                    // use the machine name.
                    SQLServer = Environment.MachineName;
                }
                else
                {
                    returnvalue = false;
                }
            }
            else if (string.IsNullOrEmpty(SQLUser))
            {
                MessageBox.Show(@"Es wurde kein SQL-Benutzer angegeben!", @"SQL-Benutzer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                returnvalue = false;
            }
            else if (string.IsNullOrEmpty(SQLPassword))
            {
                MessageBox.Show(@"Es wurde kein SQL-Benutzer Passwort angegeben!", @"SQL-Benutzer Passwort", MessageBoxButtons.OK, MessageBoxIcon.Error);
                returnvalue = false;
            }

            return returnvalue;
        }

        // Prüfen ob die SQL Verbindung funktioniert
        public bool CheckSQLConnection()
        {
            // Unlike FillData, this does not call CheckSQLFields. It tests the catalog from the
            // Database property, and a failing existence check already shows its own error message
            // before returning false here.
            bool returnvalue = false;

            if (SQLCheckDatabaseExists(Database))
            {
                string connectionstring = $"Server={SQLServer};initial catalog={Database};User ID={SQLUser};Password={SQLPassword}";
                try
                {
                    using (SqlConnection connection = new SqlConnection(connectionstring))
                    {
                        connection.Open();
                        returnvalue = true;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Es konnte keine Verbindung zum SQL-Server hergestellt werden. Fehler: " + ex.Message + "\nTextbaustein: " + connectionstring, @"SQL-Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return returnvalue;
        }

        /// <summary>
        /// Reports whether the catalog contains the table tbl_ConfigSections_Targets. It skips
        /// SQLCheckDatabaseExists, so a missing catalog makes Open throw, which leads to the error
        /// message and false.
        /// </summary>
        public bool SQLPDMTableCheck(string initialcatalog)
        {
            var connectionstring = $"Server={SQLServer};initial catalog={initialcatalog};User Id={SQLUser};password={SQLPassword}";
            string returnvalue;
            string commandstring = "select object_ID ('tbl_ConfigSections_Targets')";

            try
            {
                using (var connection = new SqlConnection(connectionstring))
                {
                    connection.Open();
                    using (var sqlCmd = new SqlCommand(commandstring, connection))
                    {
                        // OBJECT_ID yields NULL for an unknown object. ExecuteScalar hands that
                        // back as DBNull, whose ToString is an empty string, while an existing
                        // table yields its numeric id.
                        returnvalue = sqlCmd.ExecuteScalar().ToString();
                    }

                    connection.Close();
                }

                if (returnvalue != "")
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("SQL-Datenbankfehler: " + ex.Message, @"SQL-Datenbank", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        // Prüfen ob eine Datenbank vorhanden ist
        public bool SQLCheckDatabaseExists(string database)
        {
            // No initial catalog is set, so the connection uses the login's default database, and
            // the catalog list is read from master.
            var connectionstring = $"Server={SQLServer};User Id={SQLUser};password={SQLPassword}";
            var returnvalue = false;

            try
            {
                using (var connection = new SqlConnection(connectionstring))
                {
                    connection.Open();
                    // The name is passed as a parameter instead of being built into the SQL text.
                    // A null argument becomes DBNull, which matches no row.
                    using (var sqlCmd = new SqlCommand("SELECT name FROM master.dbo.sysdatabases WHERE name = @name", connection))
                    {
                        sqlCmd.Parameters.AddWithValue("@name", (object)database ?? DBNull.Value);
                        // With no matching row, ExecuteScalar returns null and Convert.ToString
                        // gives an empty string. The name returned by the server must equal the
                        // argument exactly, including letter case.
                        if (Convert.ToString(sqlCmd.ExecuteScalar()) == database)
                        {
                            returnvalue = true;
                        }
                    }

                    connection.Close();
                    return returnvalue;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"SQL-Datenbankfehler: " + ex.Message, @"SQL-Datenbank", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        // Abfrage in SQL anstoßen
        public string SQLQuery(string command, string initialcatalog)
        {
            // Returns null when the catalog is missing or the query fails. Otherwise returns the
            // first column of the first row as a string.
            if (SQLCheckDatabaseExists(initialcatalog))
            {
                string connectionstring = $"Server={SQLServer};initial catalog={initialcatalog};User ID={SQLUser};Password={SQLPassword}";
                try
                {
                    string returnvalue;
                    using (var connection = new SqlConnection(connectionstring))
                    {
                        connection.Open();
                        using (var sqlCmd = new SqlCommand(command, connection))
                        {
                            // Convert.ToString turns both "no rows" (null) and a SQL NULL (DBNull)
                            // into an empty string, so callers only see null for the failure
                            // paths.
                            returnvalue = Convert.ToString(sqlCmd.ExecuteScalar());
                        }

                        connection.Close();
                    }

                    return returnvalue;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(@"SQL-Datenbankfehler: " + ex.Message, @"SQL-Datenbank", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return null;
        }

        // Abfrage mit Integer Wert in SQL anstoßen
        public int SQLQueryInt(string sqlCommand, string initialcatalog, params SqlParameter[] parameters)
        {
            // Yields 0 when the catalog is missing, when there are no rows, or on any error, for
            // example a first column that is not an int. The parameters are added to the command
            // unchanged.
            int returnvalue = 0;
            if (SQLCheckDatabaseExists(initialcatalog))
            {
                var myConnection = new SqlConnection();
                myConnection.ConnectionString = $"Server={SQLServer};initial catalog={initialcatalog};User ID={SQLUser};Password={SQLPassword}";
                try
                {
                    // A freshly created connection is always Closed, so Open runs on every call.
                    if (myConnection.State == ConnectionState.Closed)
                    {
                        myConnection.Open();
                    }

                    using (var sqlCmd = new SqlCommand(sqlCommand, myConnection))
                    {
                        sqlCmd.Parameters.AddRange(parameters);
                        var thisReader = sqlCmd.ExecuteReader();
                        // Each row overwrites the result, so with several rows the value from the
                        // last row is returned.
                        while (thisReader.Read())
                        {
                            returnvalue = thisReader.GetInt32(0);
                        }
                    }
                }
                catch (Exception)
                {
                    returnvalue = 0;
                }
                finally
                {
                    // Disposing in finally closes the connection on success and on error alike.
                    myConnection.Dispose();
                }
            }

            return returnvalue;
        }

        // Komando auf den SQL-Server ausführen
        public bool SQLExecute(string command, string initialcatalog)
        {
            // True means only that ExecuteNonQuery finished without an exception; the number of
            // affected rows is ignored, so a statement that changes nothing still yields true.
            var returnvalue = false;
            if (SQLCheckDatabaseExists(initialcatalog))
            {
                string connectionstring = $"Server={SQLServer};initial catalog={initialcatalog};User ID={SQLUser};Password={SQLPassword}";
                try
                {
                    using (var connection = new SqlConnection(connectionstring))
                    {
                        connection.Open();
                        using (var sqlCmd = new SqlCommand(command, connection))
                        {
                            // Non-query statements such as UPDATE, INSERT or DDL go through here;
                            // any result set the command produces is discarded.
                            sqlCmd.ExecuteNonQuery();
                        }

                        connection.Close();
                        returnvalue = true;
                        return returnvalue;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(@"SQL-Datenbankfehler: " + ex.Message, @"SQL-Datenbank", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return returnvalue;
                }
            }

            return returnvalue;
        }

        #endregion

        #region Vaultdaten

        // Vaultdaten lesen
        public void ReadVaultData(string database, int index)
        {
            // Every field is read by its own SQLQuery call, and each call checks the catalog again
            // and opens its own connection. A failed read leaves null in that field.
            if (SQLCheckDatabaseExists(database))
            {
                // Equivalent to index < Count: an existing entry is overwritten in place.
                if (ReadSettings.Tresordaten.Count >= index + 1)
                {
                    ReadSettings.Tresordaten[index].Datenbank = database;
                    ReadSettings.Tresordaten[index].Tresorname = SQLQuery("select Vaultname from Setup ", database);
                    ReadSettings.Tresordaten[index].Port = SQLQuery("select Port from Setup ", database);
                    ReadSettings.Tresordaten[index].TresorID = SQLQuery("select VaultID from Setup ", database);
                    ReadSettings.Tresordaten[index].OrderData = SQLQuery("select OrderData from Setup ", database);
                    ReadSettings.Tresordaten[index].TimeStamp = SQLQuery("select Timestamp from Setup ", database);
                }
                else
                {
                    // A new entry is appended at the end, not at the given index. For example,
                    // with Count 1 and index 3 it ends up at index 1.
                    var myTresordaten = new Tresordaten
                    {
                        Datenbank = database,
                        Tresorname = SQLQuery("select Vaultname from Setup ", database),
                        Port = SQLQuery("select Port from Setup ", database),
                        TresorID = SQLQuery("select VaultID from Setup ", database),
                        OrderData = SQLQuery("select OrderData from Setup ", database),
                        TimeStamp = SQLQuery("select Timestamp from Setup ", database)
                    };
                    ReadSettings.Tresordaten.Add(myTresordaten);
                }
            }
        }

        #endregion

        #region Registry functions

        // Hive vorhanden
        public bool CheckRegKeyLM(string registryKey)
        {
            // True only when the key can be opened; a null or empty path gives false without
            // touching the registry.
            bool returnvalue = false;
            if (!string.IsNullOrEmpty(registryKey))
            {
                using (var key = Registry.LocalMachine.OpenSubKey(registryKey))
                {
                    if (key != null)
                    {
                        returnvalue = true;
                    }
                }
            }

            return returnvalue;
        }

        public bool CheckRegKeyCU(string registryKey)
        {
            bool returnvalue = false;
            if (!string.IsNullOrEmpty(registryKey))
            {
                using (var key = Registry.CurrentUser.OpenSubKey(registryKey))
                {
                    if (key != null)
                    {
                        returnvalue = true;
                    }
                }
            }

            return returnvalue;
        }

        /// <summary>
        /// Counts value names, not subkeys, that contain the given text, using a case-sensitive
        /// match. For example, values Programm_1, Programm_2 and Dateipfad1 with "Programm_" give
        /// 2. A missing key gives 0.
        /// </summary>
        public static int CountRegCuString(string key, string stringcontains)
        {
            int returnvalue = 0;
            var hive = Registry.CurrentUser.OpenSubKey(key, false);
            if (hive != null)
            {
                // GetValueNames also lists the unnamed default value as an empty name, which
                // Contains matches only if the search text is empty.
                returnvalue += hive.GetValueNames()
                                   .Where(subvalue => subvalue.Contains(stringcontains)).Count();
            }

            return returnvalue;
        }

        /// <summary>
        /// Removes subkey and everything below it from Regpath. A missing parent key does nothing,
        /// and errors appear in a plain MessageBox instead of being thrown.
        /// </summary>
        public void DeleteRegKeyCU(string Regpath, string subkey)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Regpath, true))
            {
                if (key != null)
                {
                    try
                    {
                        // The existence check comes first because DeleteSubKeyTree throws for a
                        // subkey that does not exist.
                        if (CheckRegKeyCU(Regpath + @"\" + subkey))
                        {
                            key.DeleteSubKeyTree(subkey);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        #endregion

        #region Datei abfragen

        // Pfad angegeben
        public bool CheckFieldsMessage(Control field, Label labelField)
        {
            // The label's text names the missing setting in the message, and focus moves to the
            // empty field so the user can fill it in straight away.
            if (string.IsNullOrEmpty(field.Text))
            {
                MessageBox.Show("Nicht alle benötigten Felder sind ausgefüllt. Bitte geben Sie einen Wert für die Einstellung: " + labelField.Text + " an.", @"Eingabefelder prüfen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                field.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// The dialog starts at the field's current path if there is one, and the field changes
        /// only when the user confirms with OK.
        /// </summary>
        public void SelectFolder(Control field, Label label)
        {
            FolderBrowserDialog openFolderDialog = new FolderBrowserDialog();
            openFolderDialog.Description = label.Text;
            if (!string.IsNullOrEmpty(field.Text))
            {
                openFolderDialog.SelectedPath = field.Text;
            }

            if (openFolderDialog.ShowDialog() == DialogResult.OK)
            {
                field.Text = openFolderDialog.SelectedPath;
            }
        }

        #endregion

        #region Felder aktiv stellen

        /// <summary>
        /// Enabled is set before CheckColor because CheckColor reads Enabled; in the other order
        /// the colour would follow the previous state.
        /// </summary>
        public void enabledColor(Control Field, bool Enabled)
        {
            // Farbe des Textfeldes einstellen
            if (Enabled)
            {
                Field.Enabled = true;
                CheckColor(Field);
            }
            else
            {
                Field.Enabled = false;
                CheckColor(Field);
            }

        }

        #endregion

        #region Textbox String prüfen

        /// <summary>
        /// Removes every double quote, splits on commas and drops empty pieces; spaces are kept.
        /// For example, "\"a\",, b" gives "a" and " b". A null argument throws.
        /// </summary>
        public string[] StringSplit(string _value)
        {
            char[] splitter = { ',' };
            return _value.Replace("\"", "").Split(splitter, System.StringSplitOptions.RemoveEmptyEntries);
        }

        #endregion

        #region Vaultansichten prüfen

        // Ansichten laden
        public void LoadVaultViews(ComboBox Control)
        {
            // The vault manager is created as a COM object here, and vMajor and vMinor are filled
            // by GetVersion.
            var mgr = (IEdmVault8)new EdmVault5();
            int vMajor = 0;
            int vMinor = 0;
            mgr.GetVersion(ref vMajor, ref vMinor);

            // Views receives the vault views known to this machine and replaces any array from an
            // earlier call.
            mgr.GetVaultViews(out Views, false);
            // The list is cleared first so repeated calls do not add the names twice.
            Control.Items.Clear();

            foreach (EdmViewInfo view in Views)
            {
                Control.Items.Add(view.mbsVaultName);
            }
        }

        // Tresorauflistung aus PDM auflisten
        public void FillVaultView(ComboBox comboBox)
        {
            // Runs only when at least one vault record exists and a vault name is set; otherwise
            // the combo box is left unchanged and no vault views are loaded.
            var vaultcheck = true;
            if (ReadSettings.Tresordaten.Count > 0 && !string.IsNullOrEmpty(Vaultname))
            {
                LoadVaultViews(comboBox);
                var selectedVaultView = false;
                for (int intVaultview = 0; intVaultview < comboBox.Items.Count; intVaultview++)
                {
                    if (comboBox.GetItemText(comboBox.Items[intVaultview]) == Vaultname)
                    {
                        comboBox.SelectedIndex = intVaultview;
                        // Sets the flag to true on a match. The loop keeps going, so with
                        // duplicate names the last matching item stays selected.
                        selectedVaultView |= vaultcheck;
                    }
                }

                // The notice names the database rather than the vault, since the vault name was
                // not found among the loaded views.
                if (!selectedVaultView)
                {
                    MessageBox.Show(@"Eintrag: " + Database + @" konnte bei der Tresoranalyse nicht zugeordnet werden.", @"Tresoranalyse", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        #endregion

        #region Datei vorhanden

        /// <summary>
        /// File.Exists returns false instead of throwing for null, empty or invalid paths, for
        /// directories and for files the caller may not access.
        /// </summary>
        public bool CheckFileExists(string filename)
        {
            if (File.Exists(@filename))
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Programm Registry

        /// <summary>
        /// Rewrites the numbered list of programs in the registry: old Programm_ and Dateipfad
        /// values are removed, then LinkSettings is written again starting at 1.
        /// </summary>
        public void SetProgramsRegistry()
        {
            // Add programme
            string regPath = ReadSettings.mainRegPath;
            // The first pass deletes every matching value, so later passes find nothing to delete.
            // When mainRegPath is missing, the count is 0 and the null subkey is never used.
            for (int i = 0; i < CountRegCuString(regPath, "Programm_"); i++)
            {
                using (RegistryKey subkey = Registry.CurrentUser.OpenSubKey(regPath, true))
                {
                    foreach (string valuename in subkey.GetValueNames().Where(valuename => valuename.Contains("Programm_") || valuename.Contains("Dateipfad")))
                    {
                        subkey.DeleteValue(valuename);
                    }
                }
            }

            // Numbering is 1-based and pairs up. For example, two entries give
            // Programm_1/Dateipfad1 and Programm_2/Dateipfad2, and an older Programm_3 is already
            // gone after the deletion above.
            for (int i = 0; i < ReadSettings.LinkSettings.Count; i++)
            {
                Registry.SetValue(ReadSettings.keyNameCU, "Programm_" + (i + 1).ToString(), ReadSettings.LinkSettings[i].name);
                Registry.SetValue(ReadSettings.keyNameCU, "Dateipfad" + (i + 1).ToString(), ReadSettings.LinkSettings[i].path);
            }
        }
        #endregion

        #region Encode and decode
        /// <summary>
        /// Base64 of the UTF-8 bytes, for example "abc" gives "YWJj". A null argument makes
        /// GetBytes throw.
        /// </summary>
        public string Encode(string str)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
        }
        /// <summary>
        /// Reverses Encode. Text that is not valid Base64 makes FromBase64String throw a
        /// FormatException.
        /// </summary>
        public string Decode(string str)
        {
            var encodedString = Convert.FromBase64String(str);
            return Encoding.UTF8.GetString(encodedString);
        }
        #endregion
    }
}
