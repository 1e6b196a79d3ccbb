/*
 * Runs SQL query files against a vault database and shows or exports the results, inside a
 * WinForms user control. When the control loads, it lists the version subfolders of SQL-Queries
 * and selects the last one. That selection points _dir at the version folder and rebuilds the tree
 * from _dir and from the User-Queries folder. Left-clicking a leaf runs its query through
 * _f.FillData into dgvTest. Choosing a column and filter text then re-runs the same file and
 * filters its DataTable view. The export paths read a header from the first line of each query
 * file and write the results through Excel interop into _xlApp and _xlWorkBook. Both exports
 * depend on the server and database that the vault and database combo boxes have put into _f.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace MK_Tools_for_SOLIDWORKS_PDM
{
    /// <summary>
    /// The vault and database combo boxes, the version folder in _dir and the tree node selected by
    /// the user together decide which file is run, and against which database. The handlers below
    /// read that shared state and do not pass it as arguments.
    /// </summary>
    public class Tresor_Konfigurationspruefung : UserControl
    {
        /// <summary>
        /// Every query, vault lookup and connection check in this control goes through this single
        /// instance. The server and database that the selection handlers store in it are therefore
        /// what every later FillData call uses.
        /// </summary>
        Funktionen _f = new Funktionen();
        /// <summary>
        /// Starts at the SQL-Queries root, which Load checks for existence.
        /// cboVersion_SelectedIndexChanged then replaces it with the chosen version subfolder. From
        /// then on the tree, the leaf lookup and the bulk export all read the version folder.
        /// </summary>
        DirectoryInfo _dir = new DirectoryInfo(Application.StartupPath + "\\SQL-Queries\\");
        /// <summary>
        /// Fixed to the User-Queries folder. It becomes the second tree root when it exists, and
        /// the import handler creates it when it is missing.
        /// </summary>
        DirectoryInfo _dirUserQueries = new DirectoryInfo(Application.StartupPath + "\\User-Queries\\");

        /// <summary>
        /// Drag and drop and both export methods each start a new Excel instance and overwrite
        /// these two fields. The fields always refer to the most recently opened workbook.
        /// </summary>
        Microsoft.Office.Interop.Excel.Workbook _xlWorkBook;
        Microsoft.Office.Interop.Excel.Application _xlApp; // Excel Application

        // Constructor
        public Tresor_Konfigurationspruefung()
        {
            // Creates the controls and attaches their event handlers, so it must run before
            // anything touches a control. The designer code already sets AllowDrop, and the lines
            // after this repeat it for the control itself.
            InitializeComponent();

            // Drag & Drop 
            this.AllowDrop = true;
            this.DragEnter += new DragEventHandler(Tresorpruefung_DragEnter);
            this.DragDrop += new DragEventHandler(Tresorpruefung_DragDrop);
        }


        #region Drag & Drop

        /// <summary>
        /// Only file drops get the Copy effect. Other data keeps the effect None, so DragDrop is
        /// not raised for it.
        /// </summary>
        private void Tresorpruefung_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Each dropped path is opened in its own new Excel instance, which is then shown to the
        /// user. The first file that fails to open ends the loop, so any files after it are not
        /// opened.
        /// </summary>
        private void Tresorpruefung_DragDrop(object sender, DragEventArgs e)
        {
            string[] fileList = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string file in fileList)
            {
                try
                {
                    // Excel öffnen
                    _xlApp = new Microsoft.Office.Interop.Excel.Application();
                    Object missing = System.Reflection.Missing.Value;
                    // Opens the file writable (ReadOnly false) with empty passwords and with the
                    // read-only recommendation ignored.
                    _xlWorkBook = _xlApp.Workbooks.Open(file, 0, false, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);

                    // A missing "Tabelle1" sheet is caught here on its own, so the workbook is
                    // still made visible after the message.
                    try
                    {
                        ((Microsoft.Office.Interop.Excel.Worksheet)_xlWorkBook.Sheets["Tabelle1"]).Activate();
                    }
                    catch
                    {
                        MessageBox.Show("Der Arbeitsblattname der Datei:" + Environment.NewLine + file + " ist nicht 'Tabelle1'" + Environment.NewLine + Environment.NewLine + "Prüfung kann nicht durchgeführt werden", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    _xlApp.Visible = true;
                }
                catch (Exception e2)
                {
                    MessageBox.Show("Fehler beim Öffnen der Datei:" + Environment.NewLine + file + Environment.NewLine + Environment.NewLine + e2.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Leaves the foreach, so the remaining dropped files are skipped.
                    break;
                }
            }
        }
        #endregion

        /// <summary>
        /// The key path is built as base key, then " - ", then the vault name. For vault "Prod"
        /// that gives the subkey "SOFTWARE\...\PDM\ - Prod", with the separator directly after the
        /// backslash. Both the server and the database name come from that one subkey.
        /// </summary>
        private void cboVault_SelectedIndexChanged(object sender, EventArgs e)
        {
            string keyToSearch = "SOFTWARE\\CALNELIA Tools for SOLIDWORKS PDM\\";
            _f.SQLServer = _f.RegistryReadValueLM(keyToSearch + " - " + cboVault.Text, "SQLServer");
            cboDatabase.Text = _f.RegistryReadValueLM(keyToSearch + " - " + cboVault.Text, "Database");

            // Fallback when the first registry location gives no server: the values are read from
            // a key under the current user instead, if that key exists.
            if (string.IsNullOrEmpty(_f.SQLServer))
            {
                keyToSearch = "SOFTWARE\\Software Mechanik\\Addin für SOLIDWORKS PDM\\";
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyToSearch))
                {
                    if (key != null)
                    {
                        // Adding the RegistryKey to a string uses its full name, hive included,
                        // which Registry.GetValue needs. GetValue returns the default "" when the
                        // value is missing. This branch stores the server in
                        // ReadSettings.MainSettings[0], not in _f.SQLServer.
                        ReadSettings.MainSettings[0].sqlServername = (string)Microsoft.Win32.Registry.GetValue(key + " - " + cboVault.Text, "Servername", "");
                        cboDatabase.Text = (string)Microsoft.Win32.Registry.GetValue(key + " - " + cboVault.Text, "sqlDatabase", "");
                    }
                }
            }

            // Runs with whatever database name either branch put into cboDatabase, including an
            // empty one.
            _f.ReadVaultData(cboDatabase.Text, 0);
        }

        /// <summary>
        /// Applies the button border colour, then fills the version list. If SQL-Queries is
        /// missing, the early return skips the later steps, so the filter controls keep their
        /// designer state and the grid keeps its designer font.
        /// </summary>
        private void Tresor_Konfigurationspruefung_Load(object sender, EventArgs e)
        {
            btnExportToExcel.FlatAppearance.BorderColor = _f.Turkis;
            btnDeleteFilter.FlatAppearance.BorderColor = _f.Turkis;
            btnSearch.FlatAppearance.BorderColor = _f.Turkis;

            if (!Directory.Exists(_dir.FullName))
            {
                MessageBox.Show("Tresorprüfungsabfrage(n) nicht gefunden!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //get the directories (in un-sorted order)
            DirectoryInfo[] dirs = _dir.GetDirectories();
            // Each subfolder of SQL-Queries becomes one version entry.
            foreach (DirectoryInfo dir in dirs)
            {
                cboVersion.Items.Add(dir.Name);
            }

            //there should be at least one directory
            if (cboVersion.Items.Count >= 1)
            {
                // Selecting the last entry raises cboVersion_SelectedIndexChanged, which sets _dir
                // and builds the tree. For example, folders listed as "2021" and "2022" select
                // "2022".
                cboVersion.SelectedIndex = cboVersion.Items.Count - 1;
            }

            // The filter controls stay disabled until a query has filled the grid. The node click
            // handler then enables the column list.
            cboColumnsDGV.Enabled = false;
            cboFiltertext.Enabled = false;
            btnDeleteFilter.Enabled = false;
            btnSearch.Enabled = false;

            dgvTest.Font = new Font("MS Shell Dlg 2", 8);
            dgvTest.DefaultCellStyle.Font = new Font("MS Shell Dlg 2", 8);
        }

        /// <summary>
        /// The vault list is reloaded each time the drop-down opens, so vaults added while the
        /// control is open appear as well.
        /// </summary>
        private void cboVault_DropDown(object sender, EventArgs e)
        {
            _f.LoadVaultViews(cboVault);
        }
        /// <summary>
        /// Lists every database on the server except the system databases and the names excluded in
        /// the query. Of those, only the ones that _f.SQLPDMTableCheck accepts are kept. The list
        /// is cleared first, and any exception is swallowed, so a failure leaves the names added
        /// before it.
        /// </summary>
        private void cboDatabase_DropDown(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                String Cmd = "SELECT name FROM sys.databases where name <> 'master' and name <> 'model' and name <> 'msdb' and name <> 'tempdb' and name <> 'ReportServer' and name <> 'ReportServerTempDB' and name <> 'EPDMDB' order by name";
                cboDatabase.Items.Clear();
                // Passes an empty database name.
                DataTable dtData = _f.FillData(Cmd, "");
                for (int i = 0; i < dtData.Rows.Count; i++)
                {
                    string datatable = dtData.Rows[i].ItemArray[0].ToString();
                    if (_f.SQLPDMTableCheck(datatable) == true)
                    {
                        cboDatabase.Items.Add(datatable);
                    }
                }
            }
            catch (Exception)
            {
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Does the reverse of the vault handler: it looks up the vault data for the chosen
        /// database and writes _f.Vaultname back into the vault box.
        /// </summary>
        private void cboDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
            _f.ReadVaultData(cboDatabase.Text, 0);
            cboVault.Text = _f.Vaultname;
        }



        /// <summary>
        /// Points _dir at the version folder. Every later tree build, leaf lookup and bulk export
        /// reads from there.
        /// </summary>
        private void cboVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            _dir = new DirectoryInfo(Application.StartupPath + "\\SQL-Queries\\" + cboVersion.Text);

            PopulateTreeView();
        }

        /// <summary>
        /// Builds at most two roots. The first is always labelled "SQL-Queries", even though its
        /// Tag is the version folder. The click handler and the single export compare parent paths
        /// against that exact text. Every folder node carries its DirectoryInfo in Tag, and the
        /// handlers that read SelectedNode.Parent.Tag rely on that.
        /// </summary>
        private void PopulateTreeView()
        {
            trvSQLQueries.Nodes.Clear();
            if (_dir.Exists)
            {
                TreeNode rootNode1 = new TreeNode("SQL-Queries");
                rootNode1.Tag = _dir;
                rootNode1.ImageKey = "PDMTresor2015x64_15451";
                rootNode1.SelectedImageKey = "PDMTresor2015x64_15451";

                GetDirectories(_dir, rootNode1);
                trvSQLQueries.Nodes.Add(rootNode1);
            }

            if (_dirUserQueries.Exists)
            {
                // DirectoryInfo.Name ignores the trailing separator, so this label is
                // "User-Queries". The click handler compares against that text.
                TreeNode rootNode2 = new TreeNode(_dirUserQueries.Name);
                rootNode2.Tag = _dirUserQueries;
                rootNode2.ImageKey = "outline_person_black_24";
                rootNode2.SelectedImageKey = "outline_person_black_24";

                GetDirectories(_dirUserQueries, rootNode2);
                trvSQLQueries.Nodes.Add(rootNode2);
            }
        }

        /// <summary>
        /// Walks the folder tree depth first. Each subfolder's own subtree is added before the
        /// subfolder node is attached, and the query files of a folder come after all of its
        /// subfolders. A subfolder whose name matches none of the checks keeps image index 0 from
        /// the constructor.
        /// </summary>
        private void GetDirectories(DirectoryInfo dir,
        TreeNode nodeToAddTo)
        {
            foreach (DirectoryInfo subDir in dir.GetDirectories())
            {
                TreeNode node = new TreeNode(subDir.Name, 0, 0);
                node.Tag = subDir;

                // These checks use Contains and the first match wins. "EPDM -
                // Baugruppen-Drehmoment" and "EPDM - Einzelteile-Drehmoment" must be tested before
                // "EPDM - Baugruppe" and "EPDM - Einzelteile" because the shorter name is contained
                // in the longer one.
                if (subDir.Name.Contains("EPDM - Artikel"))
                {
                    node.ImageKey = "IPT_15677";
                    node.SelectedImageKey = "IPT_15677";
                }
                else if (subDir.Name.Contains("EPDM - Austauschteil"))
                {
                    node.ImageKey = "IPT_PMPBOMSWAPPART_17055";
                    node.SelectedImageKey = "IPT_Explore_13187";
                }
                else if (subDir.Name.Contains("EPDM - Baugruppen-Drehmoment"))
                {
                    node.ImageKey = "Explore_Large_15777";
                    node.SelectedImageKey = "IPT_PMPBOMSWAPPART_17055";
                }
                else if (subDir.Name.Contains("EPDM - Baugruppe"))
                {
                    node.ImageKey = "IPT_Explore_13187";
                    node.SelectedImageKey = "IPT_15677";
                }
                else if (subDir.Name.Contains("EPDM - Einzelteile-Drehmoment"))
                {
                    node.ImageKey = "IPT_PMPBOMSWAPPART_17055";
                    node.SelectedImageKey = "Explore_Large_15777";
                }
                else if (subDir.Name.Contains("EPDM - Einzelteile"))
                {
                    node.ImageKey = "IPT_Lagegeregelt_22660";
                    node.SelectedImageKey = "Explore_Large_15777";
                }
                else if (subDir.Name.Contains("EPDM - Drehmomente"))
                {
                    node.ImageKey = "IPT_Lagegeregelt_22660";
                    node.SelectedImageKey = "Explore_Large_15777";
                }
                else if (subDir.Name.Contains("EPDM - Ersatzteile"))
                {
                    node.ImageKey = "Explore_Large_15777";
                    node.SelectedImageKey = "IPT_Lagegeregelt_22660";
                }
                else if (subDir.Name.Contains("EPDM - Lagegeregelte-Teile"))
                {
                    node.ImageKey = "AsmConfigEdrw_48302";
                    node.SelectedImageKey = "IPT_13246";
                }
                else if (subDir.Name.Contains("EPDM - Varianten"))
                {
                    node.ImageKey = "Explore_Large_15777";
                    node.SelectedImageKey = "IPT_PMPBOMSWAPPART_17055";
                }
                else if (subDir.Name.Contains("EPDM - Zulieferteil"))
                {
                    node.ImageKey = "IPT_13581";
                    node.SelectedImageKey = "IPT_PMPBOMSWAPPART_17055";
                }
                else if (subDir.Name.Contains("EPDM - Zukaufteil"))
                {
                    node.ImageKey = "IPT_13581";
                    node.SelectedImageKey = "IPT_13581";
                }
                else if (subDir.Name.Contains("EPDM - Zeichnungen"))
                {
                    node.ImageKey = "IDW_13183";
                    node.SelectedImageKey = "IDW_13183";
                }
                else if (subDir.Name.Contains("EPDM - Grunddaten"))
                {
                    node.ImageKey = "Explore_Small_12550";
                    node.SelectedImageKey = "Explore_Small_Green_56380";
                }
                else if (subDir.Name.Contains("EPDM - Synchronisation"))
                {
                    node.ImageKey = "View_Rotate2_11465";
                    node.SelectedImageKey = "View_Rotate2_59077";
                }
                else if (subDir.Name.Contains("EPDM - Arbeitsplandaten"))
                {
                    node.ImageKey = "Flat_folder_open_21795";
                    node.SelectedImageKey = "Flat_folder_open_21795";
                }

                GetDirectories(subDir, node);
                nodeToAddTo.Nodes.Add(node);
            }
            // Takes any file whose name contains ".txt" and removes every occurrence of it from
            // the label, so "Teile.txt" becomes "Teile". These nodes get no Tag. Handlers locate
            // their file through the parent's Tag and the node text plus ".txt".
            foreach (TreeNode file in dir.GetFiles()
                .Where(datei => datei.Name.Contains(".txt"))
                .Select(datei => new TreeNode(datei.Name.Replace(".txt", ""))))
            {
                file.ImageKey = "31 - Copy";
                nodeToAddTo.Nodes.Add(file);
            }
        }

        /// <summary>
        /// A right click selects the node, shows the context menu and sets which items are visible
        /// for that kind of node. Any other click on a node without children runs its query. In
        /// both cases the column list is then rebuilt from whatever columns the grid now holds.
        /// </summary>
        private void trvSQLQueries_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                trvSQLQueries.SelectedNode = e.Node;
                cmsSQLQueries.Show(trvSQLQueries, e.Location);

                if (e.Node.Parent != null)
                {
                    // A parent path of exactly "SQL-Queries" means the node is a direct child of
                    // that root. Open, edit and delete are offered there; delete also on the queries
                    // of User-Queries, where it deletes from.
                    if (e.Node.Parent.FullPath == "SQL-Queries")
                    {
                        dateiBearbeitenToolStripMenuItem.Visible = true;
                        dateiÖffnenToolStripMenuItem.Visible = true;
                        abfrageImportierenToolStripMenuItem.Visible = false;
                        abfrageLöschenToolStripMenuItem.Visible = true;
                        abfrageAnExcelÜbertragenToolStripMenuItem.Visible = true;
                    }
                    else
                    {
                        dateiBearbeitenToolStripMenuItem.Visible = false;
                        dateiÖffnenToolStripMenuItem.Visible = false;
                        abfrageImportierenToolStripMenuItem.Visible = false;
                        // Delete is offered only for direct children of the User-Queries root,
                        // whose parent path is exactly that root's name.
                        abfrageLöschenToolStripMenuItem.Visible = e.Node.Parent.FullPath == _dirUserQueries.Name;
                        // Nodes with a grandparent, at depth three or more, can be exported to
                        // Excel. Direct children of User-Queries cannot.
                        if (e.Node.Parent.Parent != null)
                        {
                            abfrageAnExcelÜbertragenToolStripMenuItem.Visible = true;
                        }
                        else
                        {
                            abfrageAnExcelÜbertragenToolStripMenuItem.Visible = false;
                        }
                    }
                }
                else
                {
                    // On a root, the only item that varies is import, which appears on
                    // User-Queries alone. Every file item is hidden there.
                    if (e.Node.Text == "User-Queries")
                    {
                        abfrageImportierenToolStripMenuItem.Visible = true;
                    }
                    else
                    {
                        abfrageImportierenToolStripMenuItem.Visible = false;
                    }

                    abfrageAnExcelÜbertragenToolStripMenuItem.Visible = false;
                    dateiBearbeitenToolStripMenuItem.Visible = false;
                    dateiÖffnenToolStripMenuItem.Visible = false;
                    abfrageLöschenToolStripMenuItem.Visible = false;
                }
            }
            else if (e.Node.Nodes.Count == 0)    //Endelemente einlesen
            {
                // The query runs only when the SQL fields are accepted and a database has been
                // chosen.
                if (!_f.CheckSQLFields()) { return; }
                if (String.IsNullOrEmpty(cboDatabase.Text))
                {
                    MessageBox.Show("Keine Datenbank für" + lblDatabase.Text + " ausgewählt !!!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cboDatabase.Focus();
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;

                // Searches all query files under the version folder for one whose file name and
                // immediate folder name match the node and its parent. Each match replaces the
                // grid source, so if several match, the last one found is shown.
                foreach (FileInfo file in GetSQLFiles(_dir))
                {
                    //Node entspricht Dateinamen
                    if (file.Name == e.Node.Text + ".txt" && file.Directory.Name == e.Node.Parent.Text)
                    {
                        string selectsql = System.IO.File.ReadAllText(file.FullName, Encoding.Default);
                        dgvTest.DataSource = _f.FillData(selectsql, _f.Database);
                    }
                }
                // A second lookup builds the path from the node's tree path with backslashes. For
                // example, "User-Queries\EPDM - Artikel\Teile" gives StartupPath\User-Queries\EPDM
                // - Artikel\Teile.txt. Tree paths under SQL-Queries carry no version folder, so
                // they only match a file lying at that unversioned path.
                string folderNodeName = System.IO.Path.Combine(Application.StartupPath + "\\" + e.Node.FullPath + ".txt");
                if (System.IO.File.Exists(folderNodeName))
                {
                    string selectsql = System.IO.File.ReadAllText(folderNodeName, Encoding.Default);
                    // Query text that contains "dateiname", in any letter case, is refused and not
                    // run.
                    if (!selectsql.ToLower().Contains("dateiname"))
                    {
                        dgvTest.DataSource = _f.FillData(selectsql, _f.Database);
                    }
                    else
                    {
                        MessageBox.Show("Ungültige Eingangsabfrage!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            // Setting Text to null raises TextChanged, which disables the filter controls. The
            // column list is then refilled with the grid's current header texts, so a right click
            // leaves the list matching the grid as it was.
            cboColumnsDGV.Enabled = true;
            cboColumnsDGV.Items.Clear();
            cboColumnsDGV.Text = null;
            cboFiltertext.Text = null;
            cboFiltertext.Enabled = false;
            btnDeleteFilter.Enabled = false;
            btnSearch.Enabled = false;
            for (int i = 0; i < dgvTest.Columns.Count; i++)
            {
                cboColumnsDGV.Items.Add(dgvTest.Columns[i].HeaderText);
            }
        }

        /// <summary>
        /// Searches recursively, so the files of every category subfolder of the given folder are
        /// returned in one array.
        /// </summary>
        private FileInfo[] GetSQLFiles(DirectoryInfo dirQueries)
        {
            return dirQueries.GetFiles("*.txt", SearchOption.AllDirectories);
        }

        /// <summary>
        /// Re-runs the selected node's query from the folder in its parent's Tag. It then gathers
        /// the distinct text values of the chosen column in the order first seen and sorts them
        /// with the default string comparer. For example, "B", "A", "B" gives "A", "B".
        /// InitializeComponent attaches this handler to SelectedIndexChanged ahead of
        /// cboColumnsDGV_TextChanged, so the list is filled before the filter controls are enabled.
        /// </summary>
        private void cboColumnsDGV_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            List<string> filterList = new List<string> { };
            string cellValueNew = null;

            string folderNodeName = System.IO.Path.Combine(((DirectoryInfo)trvSQLQueries.SelectedNode.Parent.Tag).FullName, trvSQLQueries.SelectedNode.Text + ".txt");
            if (System.IO.File.Exists(folderNodeName))
            {
                string selectsql = System.IO.File.ReadAllText(folderNodeName, Encoding.Default);
                dgvTest.DataSource = _f.FillData(selectsql, _f.Database);
            }
            for (int row = 0; row < dgvTest.Rows.Count; row++)   //Elemente einlesen
            {
                // A DBNull cell becomes "", so empty cells appear in the list as one blank entry.
                cellValueNew = dgvTest.Rows[row].Cells[cboColumnsDGV.Text].Value.ToString();
                if (!filterList.Contains(cellValueNew))
                {
                    filterList.Add(cellValueNew);
                }
            }
            filterList.Sort();
            // The list becomes the drop-down source, and the cleared text leaves no value chosen.
            cboFiltertext.DataSource = filterList;
            cboFiltertext.Text = null;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Re-runs the column handler, which reloads the query unfiltered and rebuilds the value
        /// list. This clears the active filter.
        /// </summary>
        private void btnDeleteFilter_Click(object sender, EventArgs e)
        {
            cboColumnsDGV_SelectedIndexChanged(sender, e);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            FilterGrid();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Runs the query again for every search, so the filter always works on fresh data. Binding
        /// a DataTable shows its DefaultView, which is why setting RowFilter before binding filters
        /// the grid. If the query file is missing, the grid is left as it was.
        /// </summary>
        private void FilterGrid()
        {
            // The query file lies in the folder of the node's parent. Example: node "Teile" under
            // "EPDM - Artikel" with version "2022" gives "SQL-Queries\2022\EPDM - Artikel\Teile".
            string folderNodeName = System.IO.Path.Combine(((DirectoryInfo)trvSQLQueries.SelectedNode.Parent.Tag).FullName, trvSQLQueries.SelectedNode.Text + ".txt");
            if (System.IO.File.Exists(folderNodeName))
            {
                string selectsql = System.IO.File.ReadAllText(folderNodeName, Encoding.Default);
                DataTable dt = _f.FillData(selectsql, _f.Database);

                // The words "gleich" and "ungleich" are compared against the filter text itself
                // and also used as the value. With column "Status", the text "gleich" gives
                // [Status] = 'gleich'.
                if (cboFiltertext.Text == "gleich")
                {
                    dt.DefaultView.RowFilter = string.Format("[{0}] = '{1}'", cboColumnsDGV.Text, cboFiltertext.Text);
                    dgvTest.DataSource = dt;
                }
                else if (cboFiltertext.Text == "ungleich")
                {
                    dt.DefaultView.RowFilter = string.Format("[{0}] <> '{1}'", cboColumnsDGV.Text, cboFiltertext.Text);
                    dgvTest.DataSource = dt;
                }
                else if (cboFiltertext.Text == "")
                {
                    // An empty filter text shows every row of the fresh result.
                    dgvTest.DataSource = dt;
                }
                else
                {
                    // Substring match in a DataView RowFilter; the column is compared as text, so
                    // number columns match too. The column name stands in brackets, so a name
                    // with a space works. Single quotes are doubled so the text stays one string
                    // literal, e.g. O'Neil becomes 'O''Neil'.
                    dt.DefaultView.RowFilter = string.Format("CONVERT([{0}], 'System.String') LIKE '%{1}%' ", cboColumnsDGV.Text, cboFiltertext.Text.Replace("'", "''"));
                    dgvTest.DataSource = dt;
                }
            }
        }

        /// <summary>
        /// Enables the filter text, search and clear buttons only while a column is chosen.
        /// Choosing a column also empties the filter text.
        /// </summary>
        private void cboColumnsDGV_TextChanged(object sender, EventArgs e)
        {
            if (cboColumnsDGV.Text == "")
            {
                cboFiltertext.Text = null;
                cboFiltertext.Enabled = false;
                btnDeleteFilter.Enabled = false;
                btnSearch.Enabled = false;
            }
            else
            {
                cboFiltertext.Text = "";
                cboFiltertext.Enabled = true;
                btnDeleteFilter.Enabled = true;
                btnSearch.Enabled = true;
            }
        }

        /// <summary>
        /// Pressing Enter in the filter box runs the same search as the button.
        /// </summary>
        private void cboFiltertext_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnSearch_Click(sender, e);
            }
        }

        private void verzeichnisbaumÖffnenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            trvSQLQueries.ExpandAll();
        }
        private void verzeichnisbaumSchließenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            trvSQLQueries.CollapseAll();
        }

        /// <summary>
        /// Looks at every query file under the SQL-Queries root, all versions included, and
        /// compares file names only. A query name found in several folders starts every matching
        /// file.
        /// </summary>
        private void dateiÖffnenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DirectoryInfo directory = new DirectoryInfo(Application.StartupPath + "\\SQL-Queries\\");
            foreach (FileInfo file in directory.GetFiles("*.txt", SearchOption.AllDirectories))
            {
                //Node entspricht Dateinamen
                if (file.Name == trvSQLQueries.SelectedNode.Text + ".txt")
                {
                    Process.Start(file.FullName);
                }
            }
        }

        /// <summary>
        /// Matches the same way as opening, but hands each matching path to Notepad.
        /// </summary>
        private void dateiBearbeitenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DirectoryInfo directory = new DirectoryInfo(Application.StartupPath + "\\SQL-Queries\\");
            foreach (FileInfo file in directory.GetFiles("*.txt", SearchOption.AllDirectories))
            {
                //Node entspricht Dateinamen
                if (file.Name == trvSQLQueries.SelectedNode.Text + ".txt")
                {
                    Process.Start("notepad.exe", file.FullName);
                }
            }
        }

        /// <summary>
        /// Copies the chosen file into User-Queries under its own file name, replacing an existing
        /// file with that name. The folder is created first if needed. A failed copy ends the
        /// handler before the tree is rebuilt.
        /// </summary>
        private void abfrageImportierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = "SQL-Abfrage|*.txt";
            openFile.Title = "SQL-Abfrage importieren";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                if (!Directory.Exists(_dirUserQueries.FullName))
                {
                    Directory.CreateDirectory(_dirUserQueries.FullName);
                }
                try
                {
                    File.Copy(openFile.FileName, System.IO.Path.Combine(_dirUserQueries.FullName, openFile.SafeFileName), true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Fehler beim Kopieren der Datei:" + openFile.SafeFileName + Environment.NewLine + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                trvSQLQueries.Nodes.Clear();
                PopulateTreeView();
            }
        }

        private void abfrageLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The path points into the folder of the node's parent, where the query file lies. The
            // node is removed only after the file was deleted.
            string file = System.IO.Path.Combine(((DirectoryInfo)trvSQLQueries.SelectedNode.Parent.Tag).FullName, trvSQLQueries.SelectedNode.Text + ".txt");

            // If the file is already gone, nothing is deleted, the node stays, and no message is
            // shown.
            if (MessageBox.Show("Abfrage " + trvSQLQueries.SelectedNode.Text + " wirklich löschen?", "Abfrage löschen?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (File.Exists(file))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Fehler beim Löschen der Datei" + file + Environment.NewLine + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    trvSQLQueries.SelectedNode.Remove();
                }
            }
        }

        /// <summary>
        /// Runs the same checks as the export button, then adds a connection check, and only then
        /// builds the workbook for the selected node.
        /// </summary>
        private void abfrageAnExcelÜbertragenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!_f.CheckSQLFields()) { return; }
            if (String.IsNullOrEmpty(cboDatabase.Text))
            {
                MessageBox.Show("Keine Datenbank für" + lblDatabase.Text + " ausgewählt !!!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cboDatabase.Focus();
                return;
            }
            if (_f.CheckSQLConnection() == true)
            {
                WriteSingleTableToExcelSheet();
            }
        }


        /// <summary>
        /// The bulk export fills a template workbook called "PDM Tresorprüfung_Server.xlsx" in the
        /// startup folder, with one sheet per query file of the current version.
        /// </summary>
        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
            if (!_f.CheckSQLFields()) { return; }
            if (String.IsNullOrEmpty(cboDatabase.Text))
            {
                MessageBox.Show("Keine Datenbank für" + lblDatabase.Text + " ausgewählt !!!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cboDatabase.Focus();
                return;
            }
            if (_f.CheckSQLConnection() == true)
            {
                WriteTableToExcelSheet(Application.StartupPath + "\\PDM Tresorprüfung_Server.xlsx");
            }
        }

        /// <summary>
        /// Writes one query result into a new workbook. The sheet name and the frozen column count
        /// come from the file header. The start cell always stays A1, and the header row gets a
        /// filter, because the row count is fixed at 1.
        /// </summary>
        private void WriteSingleTableToExcelSheet()
        {
            string sheetName = "Tabelle1";
            string cellStart = "A1";

            int freezeSpaltenanz = 1;
            int freezeZeilenanz = 1;

            string title = "";
            string author = "Contoso Ltd";
            string subject = "Soll-Daten";
            string comments = "Vergleich-Excel-Solidworksdaten";

            string sqlabfrage = null;
            string sqlfile = null;
            try
            {
                title = "Mustermann Datenbank_" + trvSQLQueries.SelectedNode.Text;

                // A direct child of the SQL-Queries root maps to SQL-Queries\<version>\<name>.txt,
                // deeper nodes to <grandparent>\<version>\<parent>\<name>.txt.
                if (trvSQLQueries.SelectedNode.Parent != null)
                {
                    if (trvSQLQueries.SelectedNode.Parent.FullPath == "SQL-Queries")
                    {
                        sqlfile = Application.StartupPath + "\\SQL-Queries\\" + cboVersion.Text + "\\" + trvSQLQueries.SelectedNode.Text + ".txt";
                    }
                    else
                    {
                        sqlfile = Application.StartupPath + "\\" + trvSQLQueries.SelectedNode.Parent.Parent.Text + "\\" + cboVersion.Text + "\\" + trvSQLQueries.SelectedNode.Parent.Text + "\\" + trvSQLQueries.SelectedNode.Text + ".txt";
                    }
                }
                if (_f.CheckFileExists(sqlfile))
                {
                    sqlabfrage = System.IO.File.ReadAllText(sqlfile, Encoding.Default);
                }
                else
                {
                    MessageBox.Show("Es wurde keine Abfrage " + sqlfile + " gefunden!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Element 1 of the header, the start cell, is not used here. A missing element 0
                // or a non-numeric element 2 throws, and the catch reports it.
                string[] arrquery = ReadFirstLineSQLFile(new FileInfo(sqlfile));

                try
                {
                    //Datentabellenname aus SQL-Datei einlesen
                    sheetName = arrquery[0];

                    //Freeze Panes
                    if (arrquery.Length > 2)
                    {
                        freezeSpaltenanz = Convert.ToInt32(arrquery[2]);
                    }
                    else
                    {
                        freezeSpaltenanz = 0;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Fehler in der SQL-Datei" + sqlfile, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The query runs before Excel is started, so a query error ends the method before
                // any Excel instance exists.
                DataTable dt = _f.FillData(sqlabfrage, _f.Database);

                _xlApp = new Microsoft.Office.Interop.Excel.Application();
                Object missing = System.Reflection.Missing.Value;
                Microsoft.Office.Interop.Excel.Worksheet oSheet = null;

                _xlWorkBook = _xlApp.Workbooks.Add(missing);
                _xlWorkBook.Title = title;
                _xlWorkBook.Author = author;
                _xlWorkBook.Subject = subject;
                _xlWorkBook.Comments = comments;

                //if blattname exists, then insert new Datarow
                bool sheetExists = false;
                // Finds whether a sheet with exactly this name already exists. The loop stops at
                // the first match, so it works like Any.
                foreach (Microsoft.Office.Interop.Excel.Worksheet sheet in _xlWorkBook.Sheets.Cast<Microsoft.Office.Interop.Excel.Worksheet>().Where(sheet => sheet.Name.Equals(sheetName)))
                {
                    sheetExists = true;
                    break;
                }

                if (sheetExists)
                {
                    oSheet = (Microsoft.Office.Interop.Excel.Worksheet)_xlWorkBook.Sheets[sheetName];
                }
                else
                {
                    //create workshheet in  excel
                    oSheet = (Microsoft.Office.Interop.Excel.Worksheet)_xlWorkBook.Sheets.Add();
                    // Sheets.Add inserts the new sheet before the active one, which shifts the
                    // former first sheet to item 2. For a new workbook holding one default sheet,
                    // that default sheet is the one deleted here.
                    oSheet.Name = sheetName;
                    ((Microsoft.Office.Interop.Excel.Worksheet)_xlWorkBook.Sheets.get_Item(2)).Delete();
                }

                //Worksheet in den Vordergrund bringen
                oSheet.Activate();

                // Cells on this range count from the start cell. Headers go into its row, and data
                // row j goes into row j+2, so the first value lands in A2.
                Microsoft.Office.Interop.Excel.Range range1 = oSheet.get_Range(cellStart, missing);

                // Formatting every column as text before writing keeps Excel from converting
                // values. For example, a part number "007" stays "007".
                oSheet.Columns.NumberFormat = "@";

                //Überschriften in Excel-Datei schreiben
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    range1.Cells[1, i + 1] = dt.Columns[i].ColumnName;
                    range1.Cells[1, i + 1].Font.Bold = true;
                }

                //Daten in Excel-Datei schreiben
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    for (int k = 0; k < dt.Columns.Count; k++)
                    {
                        try
                        {
                            // Each value is written one cell at a time as a string, so DBNull
                            // becomes an empty cell. Any exception on a single cell is skipped.
                            range1.Cells[j + 2, k + 1] = dt.Rows[j][k].ToString();
                        }
                        catch { }  //skip if exception on merged cells
                    }
                }


                // Adds filter buttons to row 1 on field 1, without criteria, with the drop-downs
                // visible.
                if (freezeZeilenanz >= 1)
                {
                    //Filter setzen
                    ((Microsoft.Office.Interop.Excel.Range)oSheet.Rows[freezeZeilenanz]).AutoFilter(1, Type.Missing, Microsoft.Office.Interop.Excel.XlAutoFilterOperator.xlAnd, Type.Missing, true);
                }

                //Text automatisch umbrechen
                oSheet.Columns.WrapText = false;
                //Spaltenbreite optimieren
                oSheet.UsedRange.Columns.AutoFit();
                //Freeze Panes
                oSheet.Application.ActiveWindow.SplitRow = range1.Row;
                // SplitRow equals the header row, which freezes the header. A header without a
                // third value gives 0, which leaves the column split unset. A value of 2 freezes
                // columns A and B.
                if (freezeSpaltenanz >= 1)
                {
                    oSheet.Application.ActiveWindow.SplitColumn = freezeSpaltenanz;
                }
                oSheet.Application.ActiveWindow.FreezePanes = true;

                // The suggested name is "<parent>_<node>". Cancelling closes the workbook unsaved
                // and quits Excel. Saving leaves Excel open and visible for the user.
                System.Windows.Forms.SaveFileDialog saveExcel = new System.Windows.Forms.SaveFileDialog();

                saveExcel.Filter = "Excel 2010|*.xlsx";
                saveExcel.Title = "Datenbanktabelle " + trvSQLQueries.SelectedNode.Text + " in Excel-File sichern";
                saveExcel.FileName = trvSQLQueries.SelectedNode.Parent.Text + "_" + trvSQLQueries.SelectedNode.Text;

                if (saveExcel.ShowDialog() == DialogResult.OK)
                {
                    _xlWorkBook.SaveAs(saveExcel.FileName, missing, missing, missing, missing, missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, missing, missing, missing, missing, missing);
                    MessageBox.Show("Die Datei wurde erfolgreich gespeichert.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    _xlApp.Visible = true;
                }
                else
                {
                    _xlWorkBook.Close(false);
                    _xlApp.Quit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps only word characters, dots, @ and hyphens. For example, "A &amp; B-Werk 2" becomes
        /// "AB-Werk2". The result is placed in workbook titles and file names.
        /// </summary>
        private string AdjustPath(string input)
        {
            string sanitised = Regex.Replace(input, @"[^\w\.@-]", string.Empty);
            return sanitised;
        }

        /// <summary>
        /// Splits the first line on the markers "Sheetname=" and "SpaltenStartzeile=" and drops
        /// empty parts. "Sheetname=ArtikelSpaltenStartzeile=A3" gives ["Artikel", "A3"]. More
        /// marker sections add elements 2 and 3. The line may start with "--", so that the header
        /// is a SQL comment and the file runs as it is.
        /// </summary>
        private string[] ReadFirstLineSQLFile(FileInfo file)
        {
            string[] name;
            using (StreamReader tr = new StreamReader(file.FullName, Encoding.Default))
            {
                // An empty file gives a null line, and Split then throws. In the bulk export this
                // call sits outside the per-file try, so the outer catch ends the whole run.
                // Because "--" is also a separator,
                // "--Sheetname=ArtikelSpaltenStartzeile=A3--2--1" gives ["Artikel", "A3", "2",
                // "1"].
                string line = tr.ReadLine();
                string[] delim = new string[3] { "--", "Sheetname=", "SpaltenStartzeile=" };
                name = line.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                tr.Close();
            }
            return name;
        }
        /// <summary>
        /// Opens the template and runs every query file under the current version folder. Each
        /// result goes to the sheet named in the file's header, starting at its start cell. Queries
        /// that name the same sheet share it: with start cells A1 and A20 their blocks lie one
        /// below the other, and with the same start cell the later block overwrites the earlier
        /// one.
        /// </summary>
        public void WriteTableToExcelSheet(string excelFilePath)
        {
            string sheetName = "Tabelle1";
            string cellStart = "A1";

            int freezeSpaltenanz = 1;
            int freezeZeilenanz = 0;

            // The template has to exist. Without it the method returns before Excel is started.
            if (!_f.CheckFileExists(excelFilePath))
            {
                MessageBox.Show("Excel-File " + excelFilePath + " nicht gefunden!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Excel is created outside the try and stays invisible while the sheets are filled.
            // Only a successful save makes it visible.
            _xlApp = new Microsoft.Office.Interop.Excel.Application();
            Object missing = System.Reflection.Missing.Value;
            bool isWorkbookReadonly = false;
            Microsoft.Office.Interop.Excel.Worksheet oSheet = null;

            try
            {
                DateTime dtNow = DateTime.Now;
                // With a company name, the title part is "Tresorkonfigurationsprüfung_Server_",
                // then the cleaned name, then "_". Without one it is the database name plus "_".
                // Both the workbook title and the suggested file name add this part after their
                // own prefix and before a timestamp.
                string title = txtCompany.Text;
                if (!string.IsNullOrEmpty(title))
                {
                    title = "Tresorkonfigurationsprüfung_Server_" + AdjustPath(txtCompany.Text) + "_";
                }
                else
                {
                    title = cboDatabase.Text + "_";
                }
                // The template is opened writable with the same positional arguments as the
                // drag-and-drop open.
                _xlWorkBook = _xlApp.Workbooks.Open(excelFilePath, 0, isWorkbookReadonly, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
                _xlWorkBook.Title = "PDM Tresorkonfigurationsprüfung_Server_" + title + dtNow.ToString("yyyy-MM-dd_H-mm-ss");
                _xlWorkBook.Author = "CALNELIA-Engineering GmbH – Das Systemhaus für Solid Edge und SOLIDWORKS";
                _xlWorkBook.Subject = "Test-XLSX-File";
                _xlWorkBook.Comments = "Vergleich-Test";

                int i = 0;
                // Collects every query file below the version folder in the order GetFiles returns
                // them. That order decides the order in which new sheets are created. Files in
                // User-Queries are not part of this run.
                FileInfo[] allfiles = _dir.GetFiles("*.txt", SearchOption.AllDirectories);
                int fileslength = allfiles.Length;
                // The bar advances one step per file, including files skipped for a bad header, so
                // it always ends full.
                pbExportToExcel.Maximum = allfiles.Length;
                pbExportToExcel.Step = 1;
                pbExportToExcel.Value = 0;
                pbExportToExcel.Style = ProgressBarStyle.Continuous;
                pbExportToExcel.ForeColor = _f.Turkis;
                pbExportToExcel.BackColor = _f.Turkis;
                pbExportToExcel.Visible = true;
                btnExportToExcel.TextAlign = ContentAlignment.MiddleLeft;


                foreach (FileInfo file in allfiles)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    i++;
                    // Shows the progress as counter, folder and query name. For example, the third
                    // of 40 files appears as "3 / 40", followed by the folder and file lines.
                    btnExportToExcel.Text = Convert.ToString(i) + " / " + fileslength + "\r\nFolder:  " + file.Directory.Name + "\r\nFile:  " + file.Name.Replace(".txt", "");
                    pbExportToExcel.PerformStep();

                    string sqlabfrage = System.IO.File.ReadAllText(file.FullName, Encoding.Default);
                    string[] arrquery = ReadFirstLineSQLFile(file);

                    // Unlike the single export, this requires element 1, the start cell. The row
                    // count is reset to 0 for each file, so a header without a fourth value adds
                    // no filter. A header error skips only that file, after a message.
                    try
                    {
                        //Datentabellenname aus SQL-Datei einlesen
                        sheetName = arrquery[0];

                        //Startzelle einlesen
                        cellStart = arrquery[1];


                        //Freeze Panes einlesen
                        freezeZeilenanz = 0;

                        if (arrquery.Length > 2)
                        {
                            freezeSpaltenanz = Convert.ToInt32(arrquery[2]);
                        }
                        else
                        {
                            freezeSpaltenanz = 0;
                        }

                        if (arrquery.Length > 3)
                        {
                            freezeZeilenanz = Convert.ToInt32(arrquery[3]);
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Fehler in der SQL-Datei" + file, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }

                    // Each query runs against the same database from _f, one file at a time.
                    DataTable dt = _f.FillData(sqlabfrage, _f.Database);

                    //if blattname exists, then insert new Datarow
                    bool sheetExists = false;
                    // Finds an existing sheet with the header's name. The template's own sheets
                    // count as well, so a header naming one of them writes into that sheet.
                    foreach (Microsoft.Office.Interop.Excel.Worksheet sheet in _xlWorkBook.Sheets.Cast<Microsoft.Office.Interop.Excel.Worksheet>().Where(sheet => sheet.Name.Equals(sheetName)))
                    {
                        sheetExists = true;
                        break;
                    }

                    if (sheetExists)
                    {
                        oSheet = (Microsoft.Office.Interop.Excel.Worksheet)_xlWorkBook.Sheets[sheetName];
                    }
                    else
                    {
                        //create workshheet in  excel
                        oSheet = (Microsoft.Office.Interop.Excel.Worksheet)_xlWorkBook.Sheets.Add();
                        // New sheets are added and none is deleted, so every sheet of the template
                        // stays in the workbook.
                        oSheet.Name = sheetName;

                    }

                    //Worksheet in den Vordergrund bringen
                    oSheet.Activate();

                    // With start cell A3, headers go into row 3 and the first data row into row 4.
                    // SplitRow then becomes 3, which freezes rows 1 to 3.
                    Microsoft.Office.Interop.Excel.Range range1 = oSheet.get_Range(cellStart, missing);

                    oSheet.Columns.NumberFormat = "@";


                    //Überschriften in Excel-Datei schreiben
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        range1.Cells[1, j + 1] = dt.Columns[j].ColumnName;
                        range1.Cells[1, j + 1].Font.Bold = true;
                    }

                    //Daten in Excel-Datei schreiben
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        for (int k = 0; k < dt.Columns.Count; k++)
                        {
                            try
                            {
                                range1.Cells[j + 2, k + 1] = dt.Rows[j][k].ToString();
                            }
                            catch { }  //skip if exception on merged cells
                        }
                    }


                    // The fourth header value picks the row that gets filter buttons. A value of 3
                    // matches a header row that starts in A3.
                    if (freezeZeilenanz >= 1)
                    {
                        //Filter setzen
                        ((Microsoft.Office.Interop.Excel.Range)oSheet.Rows[freezeZeilenanz]).AutoFilter(1, Type.Missing, Microsoft.Office.Interop.Excel.XlAutoFilterOperator.xlAnd, Type.Missing, true);
                    }

                    //Text automatisch umbrechen
                    oSheet.Columns.WrapText = false;

                    //Spaltenbreite optimieren
                    oSheet.UsedRange.Columns.AutoFit();

                    //Horizontal Freeze Panes
                    oSheet.Application.ActiveWindow.SplitRow = range1.Row;

                    //Vertikal Freeze Panes
                    if (freezeSpaltenanz >= 1)
                    {
                        // Columns are frozen only for a positive third header value. For example,
                        // 1 freezes column A on this sheet.
                        oSheet.Application.ActiveWindow.SplitColumn = freezeSpaltenanz;
                    }

                    //Freeze Panes aktivieren
                    oSheet.Application.ActiveWindow.FreezePanes = true;

                    Cursor.Current = Cursors.Default;
                }
                // Restores the export button's caption and alignment and hides the progress bar
                // once the loop is done.
                pbExportToExcel.Visible = false;
                btnExportToExcel.TextAlign = ContentAlignment.MiddleCenter;
                btnExportToExcel.Text = "Sollkonfigurationsdaten\r\nan Excel übertragen";

                try
                {
                    System.Windows.Forms.SaveFileDialog saveExcel = new System.Windows.Forms.SaveFileDialog();

                    if (txtCompany.Text != "")
                    {
                        title = "Tresorkonfigurationsprüfung_Server_" + AdjustPath(txtCompany.Text) + "_";
                    }
                    else
                    {
                        title = cboDatabase.Text + "_";
                    }
                    saveExcel.Filter = "Microsoft Excel Datei (*.xlsx)|*.xlsx";
                    saveExcel.Title = "Solldaten in Excel exportieren";
                    // The timestamp in the file name uses underscores between hours, minutes and
                    // seconds, unlike the title's hyphens, because a colon cannot appear in a file
                    // name.
                    saveExcel.FileName = "Tresorkonfigurationsprüfung_Server_" + title + dtNow.ToString("yyyy-MM-dd_H_mm_ss");

                    if (saveExcel.ShowDialog() == DialogResult.OK)
                    {
                        // The template's "Tabelle1" sheet is activated before saving, so the saved
                        // file opens on it. If the template has no such sheet, this throws, and
                        // the inner catch reports it before SaveAs runs.
                        oSheet = (Microsoft.Office.Interop.Excel.Worksheet)_xlWorkBook.Sheets["Tabelle1"];
                        oSheet.Activate();


                        _xlWorkBook.SaveAs(saveExcel.FileName, missing, missing, missing, missing, missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, missing, missing, missing, missing, missing);
                        MessageBox.Show("Die Datei wurde erfolgreich gespeichert.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        _xlApp.Visible = true;
                    }
                    else
                    {
                        // Cancelling discards every sheet filled in this run and ends the Excel
                        // instance.
                        _xlWorkBook.Close(false);
                        _xlApp.Quit();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clicking the corner header (-1, -1) selects everything. A row header switches to
        /// full-row selection and selects that row. A data cell switches back to cell selection and
        /// makes it current. A column-header click matches none of these branches and changes
        /// nothing here.
        /// </summary>
        private void dgvTest_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 && e.RowIndex == -1)
            {
                dgvTest.SelectAll();
            }
            else if (e.ColumnIndex == -1 && e.RowIndex >= 0)
            {
                dgvTest.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgvTest.Rows[e.RowIndex].Selected = true;
            }
            else if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                dgvTest.SelectionMode = DataGridViewSelectionMode.CellSelect;
                dgvTest.CurrentCell = dgvTest.Rows[e.RowIndex].Cells[e.ColumnIndex];
                dgvTest.CurrentCell.Selected = true;
            }
        }

        /// <summary>
        /// The grid stays in full-row mode until the next click on a data cell switches it back.
        /// </summary>
        private void dgvTest_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click always selects the whole row of the current cell, if there is one.
            dgvTest.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            if (dgvTest.CurrentCell != null)
            {
                dgvTest.Rows[dgvTest.CurrentCell.RowIndex].Selected = true;
            }
        }

        /// <summary>
        /// The components container holds the image list and the context menu, which were created
        /// with it in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. Besides layout, it attaches every event handler used above,
        /// including both SelectedIndexChanged handlers of cboColumnsDGV. It also registers the
        /// image keys that GetDirectories and PopulateTreeView assign to nodes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tresor_Konfigurationspruefung));
            this.dgvTest = new System.Windows.Forms.DataGridView();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnDeleteFilter = new System.Windows.Forms.Button();
            this.cboFiltertext = new System.Windows.Forms.ComboBox();
            this.lblFilter1 = new System.Windows.Forms.Label();
            this.lblColumnsDGV = new System.Windows.Forms.Label();
            this.cboColumnsDGV = new System.Windows.Forms.ComboBox();
            this.trvSQLQueries = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblSQLFile = new System.Windows.Forms.Label();
            this.btnExportToExcel = new System.Windows.Forms.Button();
            this.lblVersion = new System.Windows.Forms.Label();
            this.cboVersion = new System.Windows.Forms.ComboBox();
            this.lblVault = new System.Windows.Forms.Label();
            this.cboVault = new System.Windows.Forms.ComboBox();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.cboDatabase = new System.Windows.Forms.ComboBox();
            this.cmsSQLQueries = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.verzeichnisbaumÖffnenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verzeichnisbaumSchließenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateiÖffnenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateiBearbeitenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abfrageImportierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abfrageLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abfrageAnExcelÜbertragenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pbExportToExcel = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTest)).BeginInit();
            this.cmsSQLQueries.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvTest
            // 
            this.dgvTest.AllowDrop = true;
            this.dgvTest.AllowUserToAddRows = false;
            this.dgvTest.AllowUserToDeleteRows = false;
            this.dgvTest.AllowUserToOrderColumns = true;
            this.dgvTest.AllowUserToResizeRows = false;
            this.dgvTest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTest.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvTest.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTest.Location = new System.Drawing.Point(380, 115);
            this.dgvTest.Name = "dgvTest";
            this.dgvTest.ReadOnly = true;
            this.dgvTest.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvTest.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvTest.Size = new System.Drawing.Size(360, 357);
            this.dgvTest.TabIndex = 10;
            this.dgvTest.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTest_CellClick);
            this.dgvTest.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTest_CellMouseDoubleClick);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSearch.BackgroundImage")));
            this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.btnSearch.Location = new System.Drawing.Point(717, 76);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(23, 23);
            this.btnSearch.TabIndex = 9;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnDeleteFilter
            // 
            this.btnDeleteFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteFilter.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.btnDeleteFilter.Location = new System.Drawing.Point(717, 34);
            this.btnDeleteFilter.Name = "btnDeleteFilter";
            this.btnDeleteFilter.Size = new System.Drawing.Size(23, 23);
            this.btnDeleteFilter.TabIndex = 7;
            this.btnDeleteFilter.Text = "X";
            this.btnDeleteFilter.UseVisualStyleBackColor = true;
            this.btnDeleteFilter.Click += new System.EventHandler(this.btnDeleteFilter_Click);
            // 
            // cboFiltertext
            // 
            this.cboFiltertext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboFiltertext.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.cboFiltertext.FormattingEnabled = true;
            this.cboFiltertext.Location = new System.Drawing.Point(380, 75);
            this.cboFiltertext.Name = "cboFiltertext";
            this.cboFiltertext.Size = new System.Drawing.Size(331, 24);
            this.cboFiltertext.TabIndex = 8;
            this.cboFiltertext.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboFiltertext_KeyDown);
            // 
            // lblFilter1
            // 
            this.lblFilter1.AutoSize = true;
            this.lblFilter1.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.lblFilter1.Location = new System.Drawing.Point(380, 60);
            this.lblFilter1.Name = "lblFilter1";
            this.lblFilter1.Size = new System.Drawing.Size(67, 16);
            this.lblFilter1.TabIndex = 133;
            this.lblFilter1.Text = "Filtertext";
            // 
            // lblColumnsDGV
            // 
            this.lblColumnsDGV.AutoSize = true;
            this.lblColumnsDGV.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.lblColumnsDGV.Location = new System.Drawing.Point(380, 14);
            this.lblColumnsDGV.Name = "lblColumnsDGV";
            this.lblColumnsDGV.Size = new System.Drawing.Size(102, 16);
            this.lblColumnsDGV.TabIndex = 132;
            this.lblColumnsDGV.Text = "Spalte auswählen";
            // 
            // cboColumnsDGV
            // 
            this.cboColumnsDGV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboColumnsDGV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboColumnsDGV.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.cboColumnsDGV.FormattingEnabled = true;
            this.cboColumnsDGV.Location = new System.Drawing.Point(380, 33);
            this.cboColumnsDGV.Name = "cboColumnsDGV";
            this.cboColumnsDGV.Size = new System.Drawing.Size(331, 24);
            this.cboColumnsDGV.TabIndex = 6;
            this.cboColumnsDGV.SelectedIndexChanged += new System.EventHandler(this.cboColumnsDGV_SelectedIndexChanged);
            this.cboColumnsDGV.TextChanged += new System.EventHandler(this.cboColumnsDGV_TextChanged);
            this.cboColumnsDGV.SelectedIndexChanged += new System.EventHandler(this.cboColumnsDGV_TextChanged);
            // 
            // trvSQLQueries
            // 
            this.trvSQLQueries.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.trvSQLQueries.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.trvSQLQueries.ImageKey = "Explore_Large_15777";
            this.trvSQLQueries.ImageList = this.imageList1;
            this.trvSQLQueries.Location = new System.Drawing.Point(12, 175);
            this.trvSQLQueries.Name = "trvSQLQueries";
            this.trvSQLQueries.SelectedImageKey = "Explore_Large_15777";
            this.trvSQLQueries.Size = new System.Drawing.Size(348, 297);
            this.trvSQLQueries.TabIndex = 5;
            this.trvSQLQueries.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvSQLQueries_NodeMouseClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "PDMTresor2015x64_15451");
            this.imageList1.Images.SetKeyName(1, "IDW_13183");
            this.imageList1.Images.SetKeyName(2, "IPT_13246");
            this.imageList1.Images.SetKeyName(3, "IPT_PMPBOMSWAPPART_17055");
            this.imageList1.Images.SetKeyName(4, "Explore_Small_12550");
            this.imageList1.Images.SetKeyName(5, "IPT_13581");
            this.imageList1.Images.SetKeyName(6, "IPT_13567");
            this.imageList1.Images.SetKeyName(7, "AsmConfigEdrw_48302");
            this.imageList1.Images.SetKeyName(8, "IPT_15677");
            this.imageList1.Images.SetKeyName(9, "IPT_Explore_13187");
            this.imageList1.Images.SetKeyName(10, "IPT_13586");
            this.imageList1.Images.SetKeyName(11, "32");
            this.imageList1.Images.SetKeyName(12, "31 - Copy");
            this.imageList1.Images.SetKeyName(13, "outline_person_black_24");
            this.imageList1.Images.SetKeyName(14, "view-alternative");
            this.imageList1.Images.SetKeyName(15, "Explore_Large_15777");
            this.imageList1.Images.SetKeyName(16, "IPT_15677");
            this.imageList1.Images.SetKeyName(17, "Flat_folder_open_21795");
            this.imageList1.Images.SetKeyName(18, "Explore_Small_Green_56380");
            this.imageList1.Images.SetKeyName(19, "IPT_Lagegeregelt_22660");
            this.imageList1.Images.SetKeyName(20, "View_Rotate2_11465");
            this.imageList1.Images.SetKeyName(21, "View_Rotate2_59077");
            // 
            // lblSQLFile
            // 
            this.lblSQLFile.AutoSize = true;
            this.lblSQLFile.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.lblSQLFile.Location = new System.Drawing.Point(9, 156);
            this.lblSQLFile.Name = "lblSQLFile";
            this.lblSQLFile.Size = new System.Drawing.Size(125, 16);
            this.lblSQLFile.TabIndex = 127;
            this.lblSQLFile.Text = "SQL-Abfragen";
            // 
            // btnExportToExcel
            // 
            this.btnExportToExcel.BackColor = System.Drawing.SystemColors.MenuBar;
            this.btnExportToExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportToExcel.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.btnExportToExcel.Location = new System.Drawing.Point(12, 115);
            this.btnExportToExcel.Name = "btnExportToExcel";
            this.btnExportToExcel.Size = new System.Drawing.Size(348, 29);
            this.btnExportToExcel.TabIndex = 4;
            this.btnExportToExcel.Text = "Daten aus Tresor prüfen";
            this.btnExportToExcel.UseVisualStyleBackColor = false;
            this.btnExportToExcel.Click += new System.EventHandler(this.btnExportToExcel_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.lblVersion.Location = new System.Drawing.Point(193, 13);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(96, 16);
            this.lblVersion.TabIndex = 125;
            this.lblVersion.Text = "EPDM 20XX";
            // 
            // cboVersion
            // 
            this.cboVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVersion.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.cboVersion.FormattingEnabled = true;
            this.cboVersion.Location = new System.Drawing.Point(193, 31);
            this.cboVersion.Name = "cboVersion";
            this.cboVersion.Size = new System.Drawing.Size(167, 24);
            this.cboVersion.TabIndex = 1;
            this.cboVersion.SelectedIndexChanged += new System.EventHandler(this.cboVersion_SelectedIndexChanged);
            // 
            // lblVault
            // 
            this.lblVault.AutoSize = true;
            this.lblVault.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.lblVault.Location = new System.Drawing.Point(12, 58);
            this.lblVault.Name = "lblVault";
            this.lblVault.Size = new System.Drawing.Size(48, 16);
            this.lblVault.TabIndex = 123;
            this.lblVault.Text = "Tresor";
            // 
            // cboVault
            // 
            this.cboVault.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.cboVault.FormattingEnabled = true;
            this.cboVault.Location = new System.Drawing.Point(12, 75);
            this.cboVault.Name = "cboVault";
            this.cboVault.Size = new System.Drawing.Size(167, 24);
            this.cboVault.TabIndex = 2;
            this.cboVault.DropDown += new System.EventHandler(this.cboVault_DropDown);
            this.cboVault.SelectedIndexChanged += new System.EventHandler(this.cboVault_SelectedIndexChanged);
            // 
            // txtCompany
            // 
            this.txtCompany.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.txtCompany.Location = new System.Drawing.Point(12, 32);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(167, 23);
            this.txtCompany.TabIndex = 0;
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.lblCompany.Location = new System.Drawing.Point(12, 13);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(42, 16);
            this.lblCompany.TabIndex = 121;
            this.lblCompany.Text = "Firmenname";
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.lblDatabase.Location = new System.Drawing.Point(193, 59);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(77, 16);
            this.lblDatabase.TabIndex = 120;
            this.lblDatabase.Text = "Datenbank";
            // 
            // cboDatabase
            // 
            this.cboDatabase.Font = new System.Drawing.Font("MS Shell Dlg 2", 9.75F);
            this.cboDatabase.FormattingEnabled = true;
            this.cboDatabase.Location = new System.Drawing.Point(193, 75);
            this.cboDatabase.Name = "cboDatabase";
            this.cboDatabase.Size = new System.Drawing.Size(167, 24);
            this.cboDatabase.TabIndex = 3;
            this.cboDatabase.DropDown += new System.EventHandler(this.cboDatabase_DropDown);
            this.cboDatabase.SelectedIndexChanged += new System.EventHandler(this.cboDatabase_SelectedIndexChanged);
            // 
            // cmsSQLQueries
            // 
            this.cmsSQLQueries.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verzeichnisbaumÖffnenToolStripMenuItem,
            this.verzeichnisbaumSchließenToolStripMenuItem,
            this.dateiÖffnenToolStripMenuItem,
            this.dateiBearbeitenToolStripMenuItem,
            this.abfrageImportierenToolStripMenuItem,
            this.abfrageLöschenToolStripMenuItem,
            this.abfrageAnExcelÜbertragenToolStripMenuItem});
            this.cmsSQLQueries.Name = "contextMenuStrip1";
            this.cmsSQLQueries.Size = new System.Drawing.Size(224, 158);
            // 
            // verzeichnisbaumÖffnenToolStripMenuItem
            // 
            this.verzeichnisbaumÖffnenToolStripMenuItem.Name = "verzeichnisbaumÖffnenToolStripMenuItem";
            this.verzeichnisbaumÖffnenToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.verzeichnisbaumÖffnenToolStripMenuItem.Text = "Verzeichnisbaum vollständig öffnen";
            this.verzeichnisbaumÖffnenToolStripMenuItem.Click += new System.EventHandler(this.verzeichnisbaumÖffnenToolStripMenuItem_Click);
            // 
            // verzeichnisbaumSchließenToolStripMenuItem
            // 
            this.verzeichnisbaumSchließenToolStripMenuItem.Name = "verzeichnisbaumSchließenToolStripMenuItem";
            this.verzeichnisbaumSchließenToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.verzeichnisbaumSchließenToolStripMenuItem.Text = "Verzeichnisbaum vollständig schließen";
            this.verzeichnisbaumSchließenToolStripMenuItem.Click += new System.EventHandler(this.verzeichnisbaumSchließenToolStripMenuItem_Click);
            // 
            // dateiÖffnenToolStripMenuItem
            // 
            this.dateiÖffnenToolStripMenuItem.Name = "dateiÖffnenToolStripMenuItem";
            this.dateiÖffnenToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.dateiÖffnenToolStripMenuItem.Text = "SQL-Datei öffnen";
            this.dateiÖffnenToolStripMenuItem.Visible = false;
            this.dateiÖffnenToolStripMenuItem.Click += new System.EventHandler(this.dateiÖffnenToolStripMenuItem_Click);
            // 
            // dateiBearbeitenToolStripMenuItem
            // 
            this.dateiBearbeitenToolStripMenuItem.Name = "dateiBearbeitenToolStripMenuItem";
            this.dateiBearbeitenToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.dateiBearbeitenToolStripMenuItem.Text = "SQL-Datei bearbeiten";
            this.dateiBearbeitenToolStripMenuItem.Visible = false;
            this.dateiBearbeitenToolStripMenuItem.Click += new System.EventHandler(this.dateiBearbeitenToolStripMenuItem_Click);
            // 
            // abfrageImportierenToolStripMenuItem
            // 
            this.abfrageImportierenToolStripMenuItem.Name = "abfrageImportierenToolStripMenuItem";
            this.abfrageImportierenToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.abfrageImportierenToolStripMenuItem.Text = "SQL-Abfrage importieren";
            this.abfrageImportierenToolStripMenuItem.Click += new System.EventHandler(this.abfrageImportierenToolStripMenuItem_Click);
            // 
            // abfrageLöschenToolStripMenuItem
            // 
            this.abfrageLöschenToolStripMenuItem.Name = "abfrageLöschenToolStripMenuItem";
            this.abfrageLöschenToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.abfrageLöschenToolStripMenuItem.Text = "SQL Abfrage löschen";
            this.abfrageLöschenToolStripMenuItem.Click += new System.EventHandler(this.abfrageLöschenToolStripMenuItem_Click);
            // 
            // abfrageAnExcelÜbertragenToolStripMenuItem
            // 
            this.abfrageAnExcelÜbertragenToolStripMenuItem.Name = "abfrageAnExcelÜbertragenToolStripMenuItem";
            this.abfrageAnExcelÜbertragenToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.abfrageAnExcelÜbertragenToolStripMenuItem.Text = "An Excel übertragen";
            this.abfrageAnExcelÜbertragenToolStripMenuItem.Click += new System.EventHandler(this.abfrageAnExcelÜbertragenToolStripMenuItem_Click);
            // 
            // pbExportToExcel
            // 
            this.pbExportToExcel.Location = new System.Drawing.Point(12, 144);
            this.pbExportToExcel.Name = "pbExportToExcel";
            this.pbExportToExcel.Size = new System.Drawing.Size(348, 10);
            this.pbExportToExcel.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbExportToExcel.TabIndex = 136;
            this.pbExportToExcel.Visible = false;
            // 
            // Tresorpruefung
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbExportToExcel);
            this.Controls.Add(this.dgvTest);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnDeleteFilter);
            this.Controls.Add(this.cboFiltertext);
            this.Controls.Add(this.lblFilter1);
            this.Controls.Add(this.lblColumnsDGV);
            this.Controls.Add(this.cboColumnsDGV);
            this.Controls.Add(this.trvSQLQueries);
            this.Controls.Add(this.lblSQLFile);
            this.Controls.Add(this.btnExportToExcel);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.cboVersion);
            this.Controls.Add(this.lblVault);
            this.Controls.Add(this.cboVault);
            this.Controls.Add(this.txtCompany);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.lblDatabase);
            this.Controls.Add(this.cboDatabase);
            this.Name = "Tresorpruefung";
            this.Size = new System.Drawing.Size(752, 486);
            this.Load += new System.EventHandler(this.Tresor_Konfigurationspruefung_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTest)).EndInit();
            this.cmsSQLQueries.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Internal, so other code in the same assembly can read the grid that shows the query
        /// results.
        /// </summary>
        internal DataGridView dgvTest;


        private Button btnSearch;
        private Button btnDeleteFilter;
        private ComboBox cboFiltertext;
        private Label lblFilter1;
        private Label lblColumnsDGV;

        private ComboBox cboColumnsDGV;


        private TreeView trvSQLQueries;
    private Label lblSQLFile;
        private Button btnExportToExcel;

        private Label lblVersion;
        private ComboBox cboVersion;
        private Label lblVault;

        private TextBox txtCompany;

        private Label lblCompany;
        private Label lblDatabase;
    /// <summary>
    /// Public, like cboDatabase below. Code outside the control can set the vault and database text
    /// that every query and export here reads.
    /// </summary>
    public ComboBox cboVault;

    public ComboBox cboDatabase;
        private ImageList imageList1;


        private ContextMenuStrip cmsSQLQueries;
        private ToolStripMenuItem verzeichnisbaumÖffnenToolStripMenuItem;
        private ToolStripMenuItem verzeichnisbaumSchließenToolStripMenuItem;
        private ToolStripMenuItem dateiÖffnenToolStripMenuItem;
        private ToolStripMenuItem dateiBearbeitenToolStripMenuItem;
        private ToolStripMenuItem abfrageImportierenToolStripMenuItem;
        private ToolStripMenuItem abfrageLöschenToolStripMenuItem;
        private ToolStripMenuItem abfrageAnExcelÜbertragenToolStripMenuItem;

        private ProgressBar pbExportToExcel;
    }
}
