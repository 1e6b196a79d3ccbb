/*
 * A Windows Forms control for resetting per-user column and dialog views of a SOLIDWORKS PDM
 * vault. The user picks a vault in cboVault and ticks which view kinds to reset. Choosing a vault
 * logs in automatically, remembers the logged-in user and reads the vault's SQL server and sub key
 * from the registry. The reset button then passes registry paths, built from the vault name and
 * Language prefixes, to _f.DeleteRegKeyCU for each ticked kind. The "all" checkbox and the eleven
 * single checkboxes keep each other in sync through chkAll_CheckedChanged and ControlCheckState.
 */
using EPDM.Interop.epdm;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MK_Tools_for_SOLIDWORKS_PDM
{
    public class Spaltenansichten_zuruecksetzen : UserControl
    {
        /// <summary>
        /// Shared helper behind the colours, checkbox images, vault list and registry access used
        /// here. It is created in the constructor, so it exists before the Load handler uses it.
        /// </summary>
        private Funktionen _f;

        /// <summary>
        /// Set to the entry in _f.Views whose vault name matches the text in cboVault.
        /// </summary>
        private EdmViewInfo SelectedView;

        /// <summary>
        /// Cleared on every vault selection and set only after a successful auto login.
        /// btnReset_Click checks it for null and IsLoggedIn before touching the registry.
        /// </summary>
        private IEdmUser5 LoggedInUser;

        private IContainer components = null;
        private Button btnReset;
        public ComboBox cboVault;
        private Label lblVault;
        private Label lblSearch;
        public CheckBox chkSearch;
        private Label lblExplorer;
        public CheckBox chkExplorer;
        private Label lblCopyTree;
        public CheckBox chkCopyTree;
        private Label lblMoveTree;
        public CheckBox chkMoveTree;
        private Label lblCheckOut;
        public CheckBox chkCheckOut;
        private Label lblCheckIn;
        public CheckBox chkCheckIn;
        private Label lblUndoCheckout;
        public CheckBox chkUndoCheckout;
        private Label lblContains;
        public CheckBox chkContains;
        private Label lblWhereUsed;
        public CheckBox chkWhereUsed;
        private Label lblGet;
        public CheckBox chkGet;
        private Label lblChangeState;
        public CheckBox chkChangeState;
        private Label lblAll;
        public CheckBox chkAll;
        public GroupBox gbSpalten;

        public Spaltenansichten_zuruecksetzen()
        {
            _f = new Funktionen();
            InitializeComponent();
        }

        private void Spaltenansichten_zuruecksetzen_Load(object sender, EventArgs e)
        {
            btnReset.FlatAppearance.BorderColor = _f.Turkis;

            // Only the direct children of gbSpalten are walked; every checkbox sits inside that
            // group box, so each one gets its image.
            foreach (Control gb in gbSpalten.Controls)
            {
                if (gb.GetType() == typeof(CheckBox)) { _f.CheckboxImage((CheckBox)gb); }
            }

            // cboVault is a DropDownList, so its Text stays empty until an item is chosen;
            // btnReset_Click relies on this.
            _f.LoadVaultViews(cboVault);
        }

        /// <summary>
        /// Setting each child's Checked fires that child's handler, which calls ControlCheckState
        /// and may change chkAll mid-loop. For example, when unticking, the first child turns
        /// chkAll Indeterminate (Checked becomes true), which re-enters this handler. Neither
        /// branch matches then, so the outer loop simply carries on. The last child finally sets
        /// chkAll to Unchecked. An Indeterminate chkAll set by code leaves the children alone.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAll.CheckState == CheckState.Checked)
            {
                chkCheckIn.Checked = true;
                chkCheckOut.Checked = true;
                chkContains.Checked = true;
                chkCopyTree.Checked = true;
                chkExplorer.Checked = true;
                chkGet.Checked = true;
                chkMoveTree.Checked = true;
                chkSearch.Checked = true;
                chkUndoCheckout.Checked = true;
                chkWhereUsed.Checked = true;
                chkChangeState.Checked = true;
            }
            else if (chkAll.CheckState == CheckState.Unchecked)
            {
                chkCheckIn.Checked = false;
                chkCheckOut.Checked = false;
                chkContains.Checked = false;
                chkCopyTree.Checked = false;
                chkExplorer.Checked = false;
                chkGet.Checked = false;
                chkMoveTree.Checked = false;
                chkSearch.Checked = false;
                chkUndoCheckout.Checked = false;
                chkWhereUsed.Checked = false;
                chkChangeState.Checked = false;
            }

            // Redraw chkAll last, after the child handlers may have changed its state.
            _f.CheckboxImage((CheckBox)sender);
        }

        /// <summary>
        /// The eleven single-checkbox handlers are identical: redraw the sender's image, then
        /// recompute the summary state of chkAll.
        /// </summary>
        private void chkSearch_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            ControlCheckState();
        }

        private void chkExplorer_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            ControlCheckState();
        }

        private void chkCopyTree_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            ControlCheckState();
        }

        private void chkMoveTree_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            ControlCheckState();
        }

        private void chkCheckOut_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            ControlCheckState();
        }

        private void chkCheckIn_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            ControlCheckState();
        }

        private void chkUndoCheckout_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            ControlCheckState();
        }

        private void chkContains_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            ControlCheckState();
        }

        private void chkWhereUsed_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            ControlCheckState();
        }

        private void chkGet_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            ControlCheckState();
        }
        private void chkChangeState_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);
            ControlCheckState();
        }

        /// <summary>
        /// Derives chkAll's three-way state from the eleven boxes. All ticked gives Checked and
        /// none ticked gives Unchecked. Any mix, for example 3 of 11, gives Indeterminate.
        /// </summary>
        private void ControlCheckState()
        {
            if (chkSearch.Checked && chkExplorer.Checked && chkCopyTree.Checked && chkMoveTree.Checked && chkCheckOut.Checked && chkCheckIn.Checked && chkUndoCheckout.Checked && chkContains.Checked && chkWhereUsed.Checked && chkGet.Checked && chkChangeState.Checked)
            {
                chkAll.CheckState = CheckState.Checked;
                _f.CheckboxImage(chkAll);
            }
            else if (!chkSearch.Checked && !chkExplorer.Checked && !chkCopyTree.Checked && !chkMoveTree.Checked && !chkCheckOut.Checked && !chkCheckIn.Checked && !chkUndoCheckout.Checked && !chkContains.Checked && !chkWhereUsed.Checked && !chkGet.Checked && !chkChangeState.Checked)
            {
                chkAll.CheckState = CheckState.Unchecked;
                _f.CheckboxImage(chkAll);
            }
            else
            {
                chkAll.CheckState = CheckState.Indeterminate;
                _f.CheckboxImage(chkAll);
            }
        }

        /// <summary>
        /// The checks run in order: a vault must be chosen, a user must be logged in and at least
        /// one kind must be ticked. Only then is each ticked kind reset on its own.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboVault.Text))
            {
                MessageBox.Show(Language.Select + lblVault.Text + Language.fromTable, Assembly.Warning, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                cboVault.Focus();
                return;
            }

            // LoggedInUser is null when no matching view was found, the vault already reported
            // being logged in, or login threw.
            if (LoggedInUser is object && LoggedInUser.IsLoggedIn)
            {
                if (chkSearch.Checked == false && chkExplorer.Checked == false && chkCopyTree.Checked == false && chkMoveTree.Checked == false && chkCheckOut.Checked == false && chkCheckIn.Checked == false && chkUndoCheckout.Checked == false && chkContains.Checked == false && chkWhereUsed.Checked == false && chkChangeState.Checked == false && chkGet.Checked == false)
                {
                    MessageBox.Show(Language.NoSubtableSelected, Language.Task, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (chkSearch.Checked)
                {
                    // The search key path is the HKCU prefix, the vault name and a search suffix,
                    // with the logged-in user's name as the second argument.
                    _f.DeleteRegKeyCU(Language.HKCU + cboVault.Text + Language.Search, LoggedInUser.Name);
                }

                if (chkExplorer.Checked)
                {
                    // The Explorer view resets two keys: one under the HKLU prefix keyed by user
                    // name, and one under the HKCU prefix with Language.Explorer as the second
                    // argument.
                    _f.DeleteRegKeyCU(Language.HKLU + cboVault.Text, LoggedInUser.Name);
                    _f.DeleteRegKeyCU(Language.HKCU + cboVault.Text, Language.Explorer);
                }

                if (chkCopyTree.Checked)
                {
                    // The copy tree and move tree paths contain no vault name, so the same key is
                    // passed whichever vault is selected.
                    _f.DeleteRegKeyCU(Language.HKCU + Language.Copytree, Language.Explorer);
                }

                if (chkMoveTree.Checked)
                {
                    _f.DeleteRegKeyCU(Language.HKCU + Language.Movetree, Language.Explorer);
                }

                // The remaining kinds share one pattern: a Language prefix plus the vault name,
                // with the logged-in user's name.
                if (chkCheckOut.Checked)
                {
                    _f.DeleteRegKeyCU(Language.CheckOut + cboVault.Text, LoggedInUser.Name);
                }

                if (chkCheckIn.Checked)
                {
                    _f.DeleteRegKeyCU(Language.Checkin + cboVault.Text, LoggedInUser.Name);
                }

                if (chkUndoCheckout.Checked)
                {
                    _f.DeleteRegKeyCU(Language.UndoCheckout + cboVault.Text, LoggedInUser.Name);
                }

                if (chkContains.Checked)
                {
                    _f.DeleteRegKeyCU(Language.Contains + cboVault.Text, LoggedInUser.Name);
                }

                if (chkWhereUsed.Checked)
                {
                    _f.DeleteRegKeyCU(Language.WhereUsed + cboVault.Text, LoggedInUser.Name);
                }

                if (chkGet.Checked)
                {
                    _f.DeleteRegKeyCU(Language.Get + cboVault.Text, LoggedInUser.Name);
                }

                if (chkChangeState.Checked)
                {
                    _f.DeleteRegKeyCU(Language.changeState + cboVault.Text, LoggedInUser.Name);
                }



                MessageBox.Show(Language.TheTableView + cboVault.Text + Language.IsReseted, Language.Task, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Reruns the selection handler to attempt the login again, so a later click can
                // succeed without reselecting the vault.
                MessageBox.Show(Language.VaultIsOffline, Language.Task, MessageBoxButtons.OK, MessageBoxIcon.Information);
                cboVault_SelectedIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// A new vault object is made on every change, and LoggedInUser is cleared first so a user
        /// from a previous vault is never reused. The loop stops at the first view whose vault name
        /// matches.
        /// </summary>
        private void cboVault_SelectedIndexChanged(object sender, EventArgs e)
        {
            var v = (IEdmVault5)new EdmVault5();
            LoggedInUser = null;
            foreach (var view in _f.Views)
            {
                if (view.mbsVaultName == cboVault.Text)
                {
                    SelectedView = view;
                    try
                    {
                        // If this vault object already reports being logged in, no user or
                        // settings are read and LoggedInUser stays null.
                        if (v.IsLoggedIn == false)
                        {
                            v.LoginAuto(cboVault.Text, Handle.ToInt32());
                            IEdmUserMgr5 mgr = null;
                            mgr = (IEdmUserMgr5)v;
                            LoggedInUser = mgr.GetLoggedInUser();

                            // read SQL server from Registry
                            var r = Language.HKLM + Assembly.SoftwareVault;
                            // The SQL server name and sub key are looked up first under the local
                            // machine hive, using the vault name in the path.
                            _f.SQLServer = _f.RegistryReadValueLM(r + Language.Name + cboVault.Text, Language.SQLServerName);

                            // read sub key from Registry
                            string subKey = _f.RegistryReadValueLM(r + Language.Name + cboVault.Text, Language.SubKey);

                            // With no server name found, both values are read from the current
                            // user hive instead. The server name goes into
                            // ReadSettings.MainSettings[0] rather than _f.SQLServer. The sub key
                            // read above is replaced here. Registry.GetValue returns "" when the
                            // value is missing.
                            if (string.IsNullOrEmpty(_f.SQLServer))
                            {
                                r = Language.HKCU + Language.SoftwareVault;
                                using (var localKey = Registry.CurrentUser.OpenSubKey(r))
                                {
                                    ReadSettings.MainSettings[0].sqlServername = (string)Registry.GetValue(localKey + Language.Name + cboVault.Text, Language.SQLServerName, "");
                                    subKey = (string)Registry.GetValue(localKey + Language.Name + cboVault.Text, Language.SubKey, "");
                                }
                            }

                            // The sub key is handed on together with index 0.
                            _f.ReadVaultData(subKey, 0);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any login or registry error is only shown. The break below still ends
                        // the search.
                        MessageBox.Show(ex.Message);
                    }

                    break;
                }
            }
        }

        private void lblSearch_Click(object sender, EventArgs e) { }

        /// <summary>
        /// Disposes the designer's component container, when one exists, before the base control
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout and event wiring. All controls live inside gbSpalten, and their
        /// texts are left empty here. The vault picker is at the top and chkAll is at y=90. The
        /// eleven rows start at y=136 and are 29 pixels apart. The Load handler is attached last.
        /// </summary>
        private void InitializeComponent()
        {
            btnReset = new Button();
            cboVault = new ComboBox();
            lblVault = new Label();
            lblSearch = new Label();
            chkSearch = new CheckBox();
            lblExplorer = new Label();
            chkExplorer = new CheckBox();
            lblCopyTree = new Label();
            chkCopyTree = new CheckBox();
            lblMoveTree = new Label();
            chkMoveTree = new CheckBox();
            lblCheckOut = new Label();
            chkCheckOut = new CheckBox();
            lblCheckIn = new Label();
            chkCheckIn = new CheckBox();
            lblUndoCheckout = new Label();
            chkUndoCheckout = new CheckBox();
            lblContains = new Label();
            chkContains = new CheckBox();
            lblWhereUsed = new Label();
            chkWhereUsed = new CheckBox();
            lblGet = new Label();
            chkGet = new CheckBox();
            lblChangeState = new Label();
            chkChangeState = new CheckBox();
            lblAll = new Label();
            chkAll = new CheckBox();
            gbSpalten = new GroupBox();
            gbSpalten.SuspendLayout();
            SuspendLayout();
            // 
            // btnReset
            // 
            btnReset.FlatStyle = FlatStyle.Flat;
            btnReset.Font = new Font("", 9.75F);
            btnReset.Location = new Point(192, 85);
            btnReset.Name = "btnReset";
            btnReset.Size = new Size(132, 32);
            btnReset.TabIndex = 13;
            btnReset.Text = "";
            btnReset.UseVisualStyleBackColor = true;
            btnReset.Click += new EventHandler(btnReset_Click);
            // 
            // cboVault
            // 
            cboVault.DropDownStyle = ComboBoxStyle.DropDownList;
            cboVault.Font = new Font("", 9.75F);
            cboVault.FormattingEnabled = true;
            cboVault.Location = new Point(9, 40);
            cboVault.Name = "cboVault";
            cboVault.Size = new Size(315, 24);
            cboVault.TabIndex = 0;
            cboVault.SelectedIndexChanged += new EventHandler(cboVault_SelectedIndexChanged);
            // 
            // lblVault
            // 
            lblVault.AutoSize = true;
            lblVault.Font = new Font("", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblVault.Location = new Point(9, 21);
            lblVault.Name = "lblVault";
            lblVault.Size = new Size(83, 16);
            lblVault.TabIndex = 135;
            lblVault.Text = "";
            // 
            // lblSearch
            // 
            lblSearch.AutoSize = true;
            lblSearch.Font = new Font("", 9.75F);
            lblSearch.Location = new Point(43, 139);
            lblSearch.Name = "lblSearch";
            lblSearch.Size = new Size(48, 16);
            lblSearch.TabIndex = 150;
            lblSearch.Text = "";
            lblSearch.Click += new EventHandler(lblSearch_Click);
            // 
            // chkSearch
            // 
            chkSearch.Appearance = Appearance.Button;
            chkSearch.BackColor = Color.Transparent;
            chkSearch.FlatAppearance.BorderColor = Color.White;
            chkSearch.FlatAppearance.BorderSize = 0;
            chkSearch.FlatAppearance.CheckedBackColor = Color.White;
            chkSearch.FlatStyle = FlatStyle.Flat;
            chkSearch.Font = new Font("", 9.75F);
            chkSearch.Location = new Point(9, 136);
            chkSearch.Name = "chkSearch";
            chkSearch.Size = new Size(34, 23);
            chkSearch.TabIndex = 2;
            chkSearch.Text = "";
            chkSearch.UseVisualStyleBackColor = false;
            chkSearch.CheckedChanged += new EventHandler(chkSearch_CheckedChanged);
            // 
            // lblExplorer
            // 
            lblExplorer.AutoSize = true;
            lblExplorer.Font = new Font("", 9.75F);
            lblExplorer.Location = new Point(43, 168);
            lblExplorer.Name = "lblExplorer";
            lblExplorer.Size = new Size(59, 16);
            lblExplorer.TabIndex = 152;
            lblExplorer.Text = "";
            // 
            // chkExplorer
            // 
            chkExplorer.Appearance = Appearance.Button;
            chkExplorer.BackColor = Color.Transparent;
            chkExplorer.FlatAppearance.BorderColor = Color.White;
            chkExplorer.FlatAppearance.BorderSize = 0;
            chkExplorer.FlatAppearance.CheckedBackColor = Color.White;
            chkExplorer.FlatStyle = FlatStyle.Flat;
            chkExplorer.Font = new Font("", 9.75F);
            chkExplorer.Location = new Point(9, 165);
            chkExplorer.Name = "chkExplorer";
            chkExplorer.Size = new Size(34, 23);
            chkExplorer.TabIndex = 3;
            chkExplorer.Text = "";
            chkExplorer.UseVisualStyleBackColor = false;
            chkExplorer.CheckedChanged += new EventHandler(chkExplorer_CheckedChanged);
            // 
            // lblCopyTree
            // 
            lblCopyTree.AutoSize = true;
            lblCopyTree.Font = new Font("", 9.75F);
            lblCopyTree.Location = new Point(43, 197);
            lblCopyTree.Name = "lblCopyTree";
            lblCopyTree.Size = new Size(121, 16);
            lblCopyTree.TabIndex = 154;
            lblCopyTree.Text = "";
            // 
            // chkCopyTree
            // 
            chkCopyTree.Appearance = Appearance.Button;
            chkCopyTree.BackColor = Color.Transparent;
            chkCopyTree.FlatAppearance.BorderColor = Color.White;
            chkCopyTree.FlatAppearance.BorderSize = 0;
            chkCopyTree.FlatAppearance.CheckedBackColor = Color.White;
            chkCopyTree.FlatStyle = FlatStyle.Flat;
            chkCopyTree.Font = new Font("", 9.75F);
            chkCopyTree.Location = new Point(9, 194);
            chkCopyTree.Name = "chkCopyTree";
            chkCopyTree.Size = new Size(34, 23);
            chkCopyTree.TabIndex = 4;
            chkCopyTree.Text = "";
            chkCopyTree.UseVisualStyleBackColor = false;
            chkCopyTree.CheckedChanged += new EventHandler(chkCopyTree_CheckedChanged);
            // 
            // lblMoveTree
            // 
            lblMoveTree.AutoSize = true;
            lblMoveTree.Font = new Font("", 9.75F);
            lblMoveTree.Location = new Point(43, 226);
            lblMoveTree.Name = "lblMoveTree";
            lblMoveTree.Size = new Size(145, 16);
            lblMoveTree.TabIndex = 156;
            lblMoveTree.Text = "";
            // 
            // chkMoveTree
            // 
            chkMoveTree.Appearance = Appearance.Button;
            chkMoveTree.BackColor = Color.Transparent;
            chkMoveTree.FlatAppearance.BorderColor = Color.White;
            chkMoveTree.FlatAppearance.BorderSize = 0;
            chkMoveTree.FlatAppearance.CheckedBackColor = Color.White;
            chkMoveTree.FlatStyle = FlatStyle.Flat;
            chkMoveTree.Font = new Font("", 9.75F);
            chkMoveTree.Location = new Point(9, 223);
            chkMoveTree.Name = "chkMoveTree";
            chkMoveTree.Size = new Size(34, 23);
            chkMoveTree.TabIndex = 5;
            chkMoveTree.Text = "";
            chkMoveTree.UseVisualStyleBackColor = false;
            chkMoveTree.CheckedChanged += new EventHandler(chkMoveTree_CheckedChanged);
            // 
            // lblCheckOut
            // 
            lblCheckOut.AutoSize = true;
            lblCheckOut.Font = new Font("", 9.75F);
            lblCheckOut.Location = new Point(43, 255);
            lblCheckOut.Name = "lblCheckOut";
            lblCheckOut.Size = new Size(86, 16);
            lblCheckOut.TabIndex = 158;
            lblCheckOut.Text = "";
            // 
            // chkCheckOut
            // 
            chkCheckOut.Appearance = Appearance.Button;
            chkCheckOut.BackColor = Color.Transparent;
            chkCheckOut.FlatAppearance.BorderColor = Color.White;
            chkCheckOut.FlatAppearance.BorderSize = 0;
            chkCheckOut.FlatAppearance.CheckedBackColor = Color.White;
            chkCheckOut.FlatStyle = FlatStyle.Flat;
            chkCheckOut.Font = new Font("", 9.75F);
            chkCheckOut.Location = new Point(9, 252);
            chkCheckOut.Name = "chkCheckOut";
            chkCheckOut.Size = new Size(34, 23);
            chkCheckOut.TabIndex = 6;
            chkCheckOut.Text = "";
            chkCheckOut.UseVisualStyleBackColor = false;
            chkCheckOut.CheckedChanged += new EventHandler(chkCheckOut_CheckedChanged);
            // 
            // lblCheckIn
            // 
            lblCheckIn.AutoSize = true;
            lblCheckIn.Font = new Font("", 9.75F);
            lblCheckIn.Location = new Point(43, 284);
            lblCheckIn.Name = "lblCheckIn";
            lblCheckIn.Size = new Size(81, 16);
            lblCheckIn.TabIndex = 160;
            lblCheckIn.Text = "";
            // 
            // chkCheckIn
            // 
            chkCheckIn.Appearance = Appearance.Button;
            chkCheckIn.BackColor = Color.Transparent;
            chkCheckIn.FlatAppearance.BorderColor = Color.White;
            chkCheckIn.FlatAppearance.BorderSize = 0;
            chkCheckIn.FlatAppearance.CheckedBackColor = Color.White;
            chkCheckIn.FlatStyle = FlatStyle.Flat;
            chkCheckIn.Font = new Font("", 9.75F);
            chkCheckIn.Location = new Point(9, 281);
            chkCheckIn.Name = "chkCheckIn";
            chkCheckIn.Size = new Size(34, 23);
            chkCheckIn.TabIndex = 7;
            chkCheckIn.Text = "";
            chkCheckIn.UseVisualStyleBackColor = false;
            chkCheckIn.CheckedChanged += new EventHandler(chkCheckIn_CheckedChanged);
            // 
            // lblUndoCheckout
            // 
            lblUndoCheckout.AutoSize = true;
            lblUndoCheckout.Font = new Font("", 9.75F);
            lblUndoCheckout.Location = new Point(43, 313);
            lblUndoCheckout.Name = "lblUndoCheckout";
            lblUndoCheckout.Size = new Size(218, 16);
            lblUndoCheckout.TabIndex = 162;
            lblUndoCheckout.Text = "";
            // 
            // chkUndoCheckout
            // 
            chkUndoCheckout.Appearance = Appearance.Button;
            chkUndoCheckout.BackColor = Color.Transparent;
            chkUndoCheckout.FlatAppearance.BorderColor = Color.White;
            chkUndoCheckout.FlatAppearance.BorderSize = 0;
            chkUndoCheckout.FlatAppearance.CheckedBackColor = Color.White;
            chkUndoCheckout.FlatStyle = FlatStyle.Flat;
            chkUndoCheckout.Font = new Font("", 9.75F);
            chkUndoCheckout.Location = new Point(9, 310);
            chkUndoCheckout.Name = "chkUndoCheckout";
            chkUndoCheckout.Size = new Size(34, 23);
            chkUndoCheckout.TabIndex = 8;
            chkUndoCheckout.Text = "";
            chkUndoCheckout.UseVisualStyleBackColor = false;
            chkUndoCheckout.CheckedChanged += new EventHandler(chkUndoCheckout_CheckedChanged);
            // 
            // lblContains
            // 
            lblContains.AutoSize = true;
            lblContains.Font = new Font("", 9.75F);
            lblContains.Location = new Point(43, 342);
            lblContains.Name = "lblContains";
            lblContains.Size = new Size(54, 16);
            lblContains.TabIndex = 164;
            lblContains.Text = "";
            // 
            // chkContains
            // 
            chkContains.Appearance = Appearance.Button;
            chkContains.BackColor = Color.Transparent;
            chkContains.FlatAppearance.BorderColor = Color.White;
            chkContains.FlatAppearance.BorderSize = 0;
            chkContains.FlatAppearance.CheckedBackColor = Color.White;
            chkContains.FlatStyle = FlatStyle.Flat;
            chkContains.Font = new Font("", 9.75F);
            chkContains.Location = new Point(9, 339);
            chkContains.Name = "chkContains";
            chkContains.Size = new Size(34, 23);
            chkContains.TabIndex = 9;
            chkContains.Text = "";
            chkContains.UseVisualStyleBackColor = false;
            chkContains.CheckedChanged += new EventHandler(chkContains_CheckedChanged);
            // 
            // lblWhereUsed
            // 
            lblWhereUsed.AutoSize = true;
            lblWhereUsed.Font = new Font("", 9.75F);
            lblWhereUsed.Location = new Point(43, 371);
            lblWhereUsed.Name = "lblWhereUsed";
            lblWhereUsed.Size = new Size(101, 16);
            lblWhereUsed.TabIndex = 166;
            lblWhereUsed.Text = "";
            // 
            // chkWhereUsed
            // 
            chkWhereUsed.Appearance = Appearance.Button;
            chkWhereUsed.BackColor = Color.Transparent;
            chkWhereUsed.FlatAppearance.BorderColor = Color.White;
            chkWhereUsed.FlatAppearance.BorderSize = 0;
            chkWhereUsed.FlatAppearance.CheckedBackColor = Color.White;
            chkWhereUsed.FlatStyle = FlatStyle.Flat;
            chkWhereUsed.Font = new Font("", 9.75F);
            chkWhereUsed.Location = new Point(9, 368);
            chkWhereUsed.Name = "chkWhereUsed";
            chkWhereUsed.Size = new Size(34, 23);
            chkWhereUsed.TabIndex = 10;
            chkWhereUsed.Text = "";
            chkWhereUsed.UseVisualStyleBackColor = false;
            chkWhereUsed.CheckedChanged += new EventHandler(chkWhereUsed_CheckedChanged);
            // 
            // lblGet
            // 
            lblGet.AutoSize = true;
            lblGet.Font = new Font("", 9.75F);
            lblGet.Location = new Point(43, 400);
            lblGet.Name = "lblGet";
            lblGet.Size = new Size(43, 16);
            lblGet.TabIndex = 168;
            lblGet.Text = "";
            // 
            // chkGet
            // 
            chkGet.Appearance = Appearance.Button;
            chkGet.BackColor = Color.Transparent;
            chkGet.FlatAppearance.BorderColor = Color.White;
            chkGet.FlatAppearance.BorderSize = 0;
            chkGet.FlatAppearance.CheckedBackColor = Color.White;
            chkGet.FlatStyle = FlatStyle.Flat;
            chkGet.Font = new Font("", 9.75F);
            chkGet.Location = new Point(9, 397);
            chkGet.Name = "chkGet";
            chkGet.Size = new Size(34, 23);
            chkGet.TabIndex = 11;
            chkGet.Text = "";
            chkGet.UseVisualStyleBackColor = false;
            chkGet.CheckedChanged += new EventHandler(chkGet_CheckedChanged);
            // 
            // lblChangeState
            // 
            lblChangeState.AutoSize = true;
            lblChangeState.Font = new Font("", 9.75F);
            lblChangeState.Location = new Point(43, 429);
            lblChangeState.Name = "lblChangeState";
            lblChangeState.Size = new Size(101, 16);
            lblChangeState.TabIndex = 170;
            lblChangeState.Text = "";
            // 
            // chkChangeState
            // 
            chkChangeState.Appearance = Appearance.Button;
            chkChangeState.BackColor = Color.Transparent;
            chkChangeState.FlatAppearance.BorderColor = Color.White;
            chkChangeState.FlatAppearance.BorderSize = 0;
            chkChangeState.FlatAppearance.CheckedBackColor = Color.White;
            chkChangeState.FlatStyle = FlatStyle.Flat;
            chkChangeState.Font = new Font("", 9.75F);
            chkChangeState.Location = new Point(9, 426);
            chkChangeState.Name = "chkChangeState";
            chkChangeState.Size = new Size(34, 23);
            chkChangeState.TabIndex = 12;
            chkChangeState.Text = "";
            chkChangeState.UseVisualStyleBackColor = false;
            chkChangeState.CheckedChanged += new EventHandler(chkChangeState_CheckedChanged);
            // 
            // lblAll
            // 
            lblAll.AutoSize = true;
            lblAll.Font = new Font("", 9.75F);
            lblAll.Location = new Point(43, 93);
            lblAll.Name = "lblAll";
            lblAll.Size = new Size(82, 16);
            lblAll.TabIndex = 172;
            lblAll.Text = "";
            // 
            // chkAll
            // 
            chkAll.Appearance = Appearance.Button;
            chkAll.BackColor = Color.Transparent;
            chkAll.FlatAppearance.BorderColor = Color.White;
            chkAll.FlatAppearance.BorderSize = 0;
            chkAll.FlatAppearance.CheckedBackColor = Color.White;
            chkAll.FlatStyle = FlatStyle.Flat;
            chkAll.Font = new Font("", 9.75F);
            chkAll.Location = new Point(9, 90);
            chkAll.Name = "chkAll";
            chkAll.Size = new Size(34, 23);
            chkAll.TabIndex = 1;
            chkAll.Text = "";
            chkAll.UseVisualStyleBackColor = false;
            chkAll.CheckedChanged += new EventHandler(chkAll_CheckedChanged);
            // 
            // gbSpalten
            // 
            gbSpalten.Controls.Add(cboVault);
            gbSpalten.Controls.Add(lblAll);
            gbSpalten.Controls.Add(lblVault);
            gbSpalten.Controls.Add(chkAll);
            gbSpalten.Controls.Add(btnReset);
            gbSpalten.Controls.Add(lblChangeState);
            gbSpalten.Controls.Add(chkSearch);
            gbSpalten.Controls.Add(chkChangeState);
            gbSpalten.Controls.Add(lblSearch);
            gbSpalten.Controls.Add(lblGet);
            gbSpalten.Controls.Add(chkExplorer);
            gbSpalten.Controls.Add(chkGet);
            gbSpalten.Controls.Add(lblExplorer);
            gbSpalten.Controls.Add(lblWhereUsed);
            gbSpalten.Controls.Add(chkCopyTree);
            gbSpalten.Controls.Add(chkWhereUsed);
            gbSpalten.Controls.Add(lblCopyTree);
            gbSpalten.Controls.Add(lblContains);
            gbSpalten.Controls.Add(chkMoveTree);
            gbSpalten.Controls.Add(chkContains);
            gbSpalten.Controls.Add(lblMoveTree);
            gbSpalten.Controls.Add(lblUndoCheckout);
            gbSpalten.Controls.Add(chkCheckOut);
            gbSpalten.Controls.Add(chkUndoCheckout);
            gbSpalten.Controls.Add(lblCheckOut);
            gbSpalten.Controls.Add(lblCheckIn);
            gbSpalten.Controls.Add(chkCheckIn);
            gbSpalten.Font = new Font("", 9.75F);
            gbSpalten.Location = new Point(22, 16);
            gbSpalten.Name = "gbSpalten";
            gbSpalten.Size = new Size(336, 457);
            gbSpalten.TabIndex = 173;
            gbSpalten.TabStop = false;
            gbSpalten.Text = "";
            // 
            // Spaltenansichten_zuruecksetzen
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            Controls.Add(gbSpalten);
            Name = "Spaltenansichten_zuruecksetzen";
            Size = new Size(752, 486);
            Load += new EventHandler(Spaltenansichten_zuruecksetzen_Load);
            gbSpalten.ResumeLayout(false);
            gbSpalten.PerformLayout();
            ResumeLayout(false);
        }
    }
}
