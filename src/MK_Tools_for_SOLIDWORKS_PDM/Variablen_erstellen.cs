/*
 * A Windows Forms control that loads a variable from a SOLIDWORKS PDM vault, lets the user edit
 * its type, its flags and its attribute blocks, and writes the result into the PDMTVariablen,
 * PDMTZAttributetoVariablen and PDMTExtensions SQL tables. Choosing a vault logs in and fills
 * _vault, and every later vault read depends on that login: the name list, LoadVariable and the
 * extension lists. LoadVariable fills variablefromdb and blockfromdb from the vault. The
 * Variablechanged and Blockchanged getters read the current form state, and CheckVarChanged
 * compares the two sides to decide whether the overwrite button is shown. Besides the two fixed
 * rows, customproperty and PRPSHEET, up to five extra block lines are created at run time. They
 * are found again only through control names that end in a single line digit, so their creation,
 * deletion, renumbering and reading must keep that naming in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;
using EPDM.Interop.epdm;

namespace MK_Tools_for_SOLIDWORKS_PDM
{
    /// <summary>
    /// All variable state lives in list fields whose entry 0 is read directly throughout, so the
    /// code depends on those lists never being empty when a handler runs.
    /// </summary>
    public class Variablen_erstellen : UserControl
    {
        /// <summary>
        /// Shared helper used for control colouring, vault view lists, registry reads and all SQL
        /// execution, including the Database name passed to every query.
        /// </summary>
        Funktionen _f = new Funktionen();

        /// <summary>
        /// Backing list for PDMVariables; each read of that property replaces it with a fresh list
        /// from the vault.
        /// </summary>
        List<string> _pdmVariables = new List<string>();
        /// <summary>
        /// Assigned only after a successful LoginAuto when a vault is chosen. GetVaultVariables
        /// tolerates null here, but LoadVariable and fillExtensions cast it straight to the
        /// variable manager.
        /// </summary>
        internal IEdmVault8 _vault;
        EdmViewInfo SelectedView;
        internal string _vaultName = "";
        string vaultName = "";
      
        /// <summary>
        /// Set by TransType and copied into the loaded entry by LoadVariable. When the vault type
        /// string matches none of TransType's cases, the value from the previous call is kept.
        /// </summary>
        string _type;
        /// <summary>
        /// Vertical pitch in pixels between block lines. It is used when a line is added, when
        /// lines move up after a delete, and when the "+" button moves.
        /// </summary>
        int Zeilenabstand = 27;
        
        /// <summary>
        /// State as loaded from the vault. Only entry 0 is used; Load and LoadVariable both make
        /// sure an entry exists, and an entry whose variableName is null means the name is not in
        /// the vault.
        /// </summary>
        List<VariableSet> variablefromdb = new List<VariableSet>();
        /// <summary>
        /// State as currently shown in the form. The single entry is created in Load and refreshed
        /// on every read of Variablechanged.
        /// </summary>
        List<VariableSet> _variablechanged = new List<VariableSet>();
        /// <summary>
        /// Attribute rows of the loaded variable, sorted by block so they can be compared position
        /// by position with Blockchanged.
        /// </summary>
        List<BlockAttribute> blockfromdb = new List<BlockAttribute>();
        /// <summary>
        /// Rebuilt from the controls on every read of Blockchanged.
        /// </summary>
        List<BlockAttribute> _blockchanged = new List<BlockAttribute>();
        
        /// <summary>
        /// When true, setVarListSet copies the loaded values into the controls, CheckVarChanged
        /// also compares the variable fields, and AddBlockLinie and resizeFrame keep the
        /// sonderfelder counter of _variablechanged in step.
        /// </summary>
        bool renewVariable;

        private IContainer components;
        public CheckBox chkPRPSHEET;
        public CheckBox chkCustomProperty;
        private GroupBox grpVariable;
        public ComboBox cboVarName;
        private Button btnAddBlock;
        private Button btnChange;
        public ComboBox cboVersionsfrei;
        private CheckBox chkEindeutig;
        private CheckBox chkPflichtwert;
        private CheckBox chkVersionsfrei;
        private Button btnAdd;
        public ComboBox cboErweiterungPRPSHEET;
        public TextBox txtAttributPRPSHEET;
        private Label lblErweiterung;
        public ComboBox cboErweiterungCustomProperty;
        private Label lblAttribut;
        private Label lblBlock;
        public TextBox txtAttributCustomProperty;
        private Label lblTyp;
        private Label lblName;
        public ComboBox cboTyp;
        private Label lblPRPSHEET;
        private Label lblCustomProperty;
        private Label lblVault;
        private Label lblDatabase;
        private TextBox txtDatabase;
        public ComboBox cboVault;
        public TextBox txtClientVersion;
        private Label lblClientVersion;

        public Variablen_erstellen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Enables or greys the customproperty attribute and extension boxes to match the toggle,
        /// then re-evaluates the overwrite button because the block list has changed.
        /// </summary>
        private void chkCustomProperty_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);

            if (chkCustomProperty.Checked == true)
            {
                _f.enabledColor(txtAttributCustomProperty, true);
                _f.enabledColor(cboErweiterungCustomProperty, true);
            }
            else
            {
                _f.enabledColor(txtAttributCustomProperty, false);
                _f.enabledColor(cboErweiterungCustomProperty, false);
            }

            CheckChangeButtonVisible();
        }

        /// <summary>
        /// Same as the customproperty toggle, for the PRPSHEET row.
        /// </summary>
        private void chkPRPSHEET_CheckedChanged(object sender, EventArgs e)
        {
            _f.CheckboxImage((CheckBox)sender);

            if (chkPRPSHEET.Checked == true)
            {
                _f.enabledColor(txtAttributPRPSHEET, true);
                _f.enabledColor(cboErweiterungPRPSHEET, true);
            }
            else
            {
                _f.enabledColor(txtAttributPRPSHEET, false);
                _f.enabledColor(cboErweiterungPRPSHEET, false);
            }

            CheckChangeButtonVisible();
        }

        /// <summary>
        /// Prepares the control when it is first shown: toggle images, colours and the vault list.
        /// </summary>
        private void Variablen_erstellen_Load(object sender, EventArgs e)
        {
            _f.CheckboxImage(chkCustomProperty);
            _f.CheckboxImage(chkPRPSHEET);

            _f.CheckColor(cboVault);
            _f.CheckColor(cboVarName);

            _f.LoadVaultViews(cboVault);

            // These placeholder entries let code that reads entry 0 run before any variable has
            // been loaded.
            _variablechanged.Add(new VariableSet());
            if (variablefromdb.Count ==0)
            {
                variablefromdb.Add(new VariableSet());
            }

            btnAdd.FlatAppearance.BorderColor = _f.Turkis;
            btnChange.FlatAppearance.BorderColor = _f.Turkis;
        }

        /// <summary>
        /// Each read walks the whole vault again, so the result always matches the current login;
        /// it is empty while no vault is logged in.
        /// </summary>
        internal List<string> PDMVariables
        {
            get
            {
                GetVaultVariables(ref _vault, out _pdmVariables);
                return _pdmVariables;
            }
        }

        /// <summary>
        /// Writes the current control values into entry 0 and returns the same list object, so a
        /// caller holding the list sees later edits.
        /// </summary>
        internal List<VariableSet> Variablechanged
        {
            get
            {
                // Empty texts become null here, so an empty box compares equal to a loaded field
                // that was never set, which is null.
                _variablechanged[0].variableName = CheckString(cboVarName.Text);
                _variablechanged[0].vartype = CheckString(cboTyp.Text);
                _variablechanged[0].versionsfrei = chkVersionsfrei.Checked;
                _variablechanged[0].versionsfreiTyp = CheckString(cboVersionsfrei.Text);
                _variablechanged[0].pflichtwert = chkPflichtwert.Checked;
                _variablechanged[0].eindeutig = chkEindeutig.Checked;

                return _variablechanged;
            }
        }

        /// <summary>
        /// Maps both null and "" to null; any other text is returned unchanged.
        /// </summary>
        private string CheckString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Escape a value for use inside a quoted SQL string.
        /// </summary>
        /// <param name="value">the value to escape</param>
        private string Sql(string value)
        {
            if (value == null)
            {
                return null;
            }

            // Doubles each single quote, for example O'Neil becomes O''Neil. A null result inside
            // a string concatenation adds nothing to the query.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds the list in a fixed order: the customproperty row if checked, the PRPSHEET row
        /// if checked, then one entry for each extra line. Reading this property also recounts
        /// _variablechanged[0].sonderfelder, so every read has that side effect.
        /// </summary>
        internal List<BlockAttribute> Blockchanged
        {
            get
            {
                _blockchanged.Clear();

                if (chkCustomProperty.Checked)
                {
                    var _block = new BlockAttribute()
                    {
                        block = "customproperty",
                        attribut = txtAttributCustomProperty.Text,
                        erweiterung = cboErweiterungCustomProperty.Text
                    };

                    _blockchanged.Add(_block);
                }
                if (chkPRPSHEET.Checked)
                {
                    var _block = new BlockAttribute()
                    {
                        block = "PRPSHEET",
                        attribut = txtAttributPRPSHEET.Text,
                        erweiterung = cboErweiterungPRPSHEET.Text
                    };

                    _blockchanged.Add(_block);
                }

                _variablechanged[0].sonderfelder = 0;

                // Each extra line is found through its delete button; the last character of the
                // button name is the line number. For example, "btnDeleteLineP3" leads to
                // cboBlockP3, cboAttributP3 and cboErweiterungP3. Only one digit is read, which
                // fits the limit of five lines set in AddBlockLinie.
                foreach (string field in Sonderfelderliste())
                {
                    var _comboBoxErweiterung = grpVariable.Controls["cboErweiterungP" 
                    + field.Substring(field.Length - 1)] as ComboBox;
                    var _comboBoxAttribut = grpVariable.Controls["cboAttributP" 
                    + field.Substring(field.Length - 1)] as ComboBox;
                    var _comboBoxBlock = grpVariable.Controls["cboBlockP" 
                    + field.Substring(field.Length - 1)] as ComboBox;
                            
                    var _block = new BlockAttribute()
                    {
                        block = _comboBoxBlock.Text,
                        attribut = _comboBoxAttribut.Text,
                        erweiterung = _comboBoxErweiterung.Text
                    };

                    _blockchanged.Add(_block);

                    _variablechanged[0].sonderfelder = _variablechanged[0].sonderfelder + 1;
                }

                // Sortieren der Liste nach block
                if (_blockchanged.Count > 0)
                {
                    // Sorted by block exactly as blockfromdb is in LoadVariable, so
                    // CheckVarChanged can compare entries by index. OrderBy is a stable sort, so
                    // rows with the same block keep their order.
                    _blockchanged = _blockchanged.OrderBy(i => i.block).ToList();
                }

                return _blockchanged;
            }
        }

        /// <summary>
        /// Get ALL the variable names in the vault.
        /// </summary>
        /// <param name="vault">input vault</param>
        /// <param name="VariableNames">return the variable names in this string</param>
        public void GetVaultVariables(ref IEdmVault8 vault, out List<string> VariableNames)
        {

            // The list is always created, even when the method returns early, so callers never
            // receive null.
            VariableNames = new List<string>();
            if (vault == null || vault.IsLoggedIn == false)
            {
                return;
            }

            // The vault object also implements the variable manager interface, so a cast is enough
            // to reach it.
            IEdmVariableMgr5 mgr = (IEdmVariableMgr5)vault;  // QI
            IEdmPos5 pos = mgr.GetFirstVariablePosition();

            // GetNextVariable moves pos forward on each call, and the loop ends once pos reports
            // IsNull after the last variable.
            while (!pos.IsNull)
            {
                IEdmVariable5 var = mgr.GetNextVariable(pos);
                VariableNames.Add(var.Name);
            }
        }

        internal string VaultName
        {
            get
            {
                return _vaultName;
            }
        }

        internal IEdmVault8 Vault
        {
            get
            {
                return _vault;
            }
        }

        /// <summary>
        /// Refills the name list from the vault each time it opens. With no vault chosen, it shows
        /// an error and moves focus to the vault box.
        /// </summary>
        private void cboVarName_DropDown(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(cboVault.Text))
            {
                List<string> _varliste;
                _varliste = PDMVariables;

                cboVarName.Items.Clear();
                foreach (string item in _varliste)
                {
                    cboVarName.Items.Add(item);
                }
            }
            else
            {
                MessageBox.Show("Bitte einen Tresor auswählen" + lblVault.Text + " darf nicht leer sein!",
                    "Variablen erstellen",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                cboVault.Focus();
            }
        }

        /// <summary>
        /// Load the variables in the db in need.
        /// </summary>
        private void cboVault_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reset so that the reload further down does not overwrite the controls unless the
            // user's answer below asks for it.
            renewVariable = false;
            IEdmVault5 edmVault5 = new EdmVault5();
            vaultName = cboVault.Text;

            //Read the client version
            int VersionMajor = 0, VersionMinor = 0;
            edmVault5.GetVersion(ref VersionMajor, ref VersionMinor);
            // The box holds 1992 plus the client's major version; for example, major 28 gives
            // "2020". btnAdd_Click and btnChange_Click parse this text and use the shorter column
            // set when it is 2020 or less.
            txtClientVersion.Text = "" + (1992 + VersionMajor);

            // Only the view whose vault name matches the chosen text is used. A new vault object
            // is created on every selection, so a login happens each time a vault is chosen.
            foreach (EdmViewInfo Info in _f.Views)
            {
                if (Info.mbsVaultName == cboVault.Text)
                {
                    SelectedView = Info;
                    if (edmVault5.IsLoggedIn == false)
                    {
                        try
                        {
                        // The control's window handle is passed as the parent for the login. Any
                        // exception from the login, the registry reads or ReadVaultData is shown
                        // in a message box and leaves _vault as it was.
                        edmVault5.LoginAuto(cboVault.Text, Handle.ToInt32());

                        _vault = (IEdmVault8)edmVault5;

                        string _regPath = @"SOFTWARE\Pritenor\SPSConfig";
                        // Server and database names come from a per-vault key under LocalMachine.
                        _f.SQLServer = _f.RegistryReadValueLM(_regPath + @"\Vaults\" + cboVault.Text,
                        @"SQLServername");
                        txtDatabase.Text = _f.RegistryReadValueLM(_regPath + @"\Vaults\" + cboVault.Text,
                        @"SQLDatenbankname");
                        // When no server name is found, the 32-bit registry view is tried.
                        // RegistryKey.ToString gives the full key name including the root, which
                        // is the form Registry.GetValue expects. In this branch the server name is
                        // stored in ReadSettings rather than in _f.SQLServer.
                        if (string.IsNullOrEmpty(_f.SQLServer))
                        {
                            _regPath = @"SOFTWARE\Wow6432Node\Pritenor\SPSConfig";
                            using (RegistryKey _keyKey = Registry.LocalMachine.OpenSubKey(_regPath))
                            {
                                if (_keyKey != null)
                                {
                                    ReadSettings.MainSettings[0].sqlServername = (string)Registry.GetValue(_keyKey
                                        + @"\Vaults\" + cboVault.Text, @"sqlServername", "");
                                    txtDatabase.Text = (string)Registry.GetValue(_keyKey
                                        + @"\Vaults\" + cboVault.Text, @"sqlDatabasename", "");
                                }
                            }
                        }

                        _f.ReadVaultData(txtDatabase.Text, 0);
                        }
                        catch (Exception _err) { MessageBox.Show(_err.Message); }
                    }
                }
            }

            PDMVariables.Clear();
            // Calls the drop-down handler directly so the name list matches the newly chosen
            // vault.
            cboVarName_DropDown(sender, e);

            // Loads the typed name from the new vault. Because renewVariable is false here, the
            // controls keep what the user entered.
            if (!string.IsNullOrEmpty(cboVarName.Text))
            {
                LoadVariable(cboVarName.Text);
            }

            if (string.IsNullOrEmpty(cboVarName.Text))
            {
                return;
            }

            // A null name means LoadVariable did not find the typed variable in this vault.
            if (variablefromdb[0].variableName == null)
            {
                MessageBox.Show("Die Variable '" + cboVarName.Text + "' existiert noch nicht!",
                            "Variablen erstellen",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
            }
            else if (!string.IsNullOrEmpty(cboVarName.Text) && CheckVarChanged() &&
                MessageBox.Show("Die Variable '" + cboVarName.Text + "' hat sich geändert! Änderungen verwerfen?",
                            "Variablen erstellen",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.No)
            {

                // On this answer the loaded values are written into the controls, and focus
                // returns to the name box with its text selected.
                renewVariable = true;
                
                setVarListSet();

                cboVarName.Focus();
                cboVarName.SelectAll();
            }

            CheckChangeButtonVisible();
        }

        /// <summary>
        /// Check if the ChangeButtonColor has to be changed.
        /// </summary>
        private void CheckChangeButtonVisible()
        {
            // The overwrite button is visible only while the form differs from what was loaded.
            if (CheckVarChanged())
            {

                btnChange.Visible = true;
            }
            else
            {
                btnChange.Visible = false;
            }
        }

        /// <summary>
        /// Check if the Variable was changed.
        /// </summary>
        private bool CheckVarChanged()
        {
            // The block lists are compared first, and any difference in count or in a field at the
            // same index counts as a change, whatever renewVariable is. For example, one loaded
            // customproperty row against a form with both fixed rows checked gives 1 against 2, so
            // the result is true. Each use of Blockchanged rebuilds that list from the controls.
            bool _changed = false;

            if (Blockchanged.Count != blockfromdb.Count)
            {
                _changed = true;
                return _changed;
            }

            for (int i = 0; i < Blockchanged.Count; i++)
            {
                if (blockfromdb[i].block != Blockchanged[i].block 
                   || blockfromdb[i].attribut != Blockchanged[i].attribut
                   || blockfromdb[i].erweiterung != Blockchanged[i].erweiterung)
                {
                    _changed = true;
                    return _changed;
                }
            }

            // The variable fields are compared only after a variable has been loaded into the
            // controls. If the name was not found, a change is never reported here.
            if (renewVariable)
            {
                if (variablefromdb[0].variableName == null)
                {
                    _changed = false;
                    return _changed;
                }

                if (_changed || variablefromdb[0].variableName != Variablechanged[0].variableName
                    || variablefromdb[0].vartype != Variablechanged[0].vartype
                    || variablefromdb[0].versionsfrei != Variablechanged[0].versionsfrei
                    || variablefromdb[0].versionsfreiTyp != Variablechanged[0].versionsfreiTyp
                    || variablefromdb[0].pflichtwert != Variablechanged[0].pflichtwert
                    || variablefromdb[0].eindeutig != Variablechanged[0].eindeutig
                    )
                {
                    _changed = true;
                }
            }

            return _changed;
        }

        /// <summary>
        /// Only acts once a vault is chosen. The entry is reset first, so values from the
        /// previously selected variable cannot remain in it.
        /// </summary>
        private void cboVarName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboVault.SelectedIndex != -1)
            {
                // Set before loading so that setVarListSet copies the loaded values into the
                // controls.
                renewVariable = true;

                variablefromdb.Clear();
                variablefromdb.Add(new VariableSet());

                LoadVariable(cboVarName.Text);

                setVarListSet();

                cboVarName.Focus();
                cboVarName.SelectAll();

                CheckChangeButtonVisible();

                // Recolours the name box now that it holds a loaded value.
                _f.CheckColor(cboVarName);
            }
        }

        
        /// <summary>
        /// Load the variable.
        /// </summary>
        /// <param name="_variableName">the specific variable name</param>
        private void LoadVariable(string _variableName)
        {
            // Walks every vault variable until the name matches; the cast works only while _vault
            // is logged in.
            IEdmVariableMgr6 varm = null;
            varm = (IEdmVariableMgr6)_vault;
            IEdmPos5 pos2 = null;
            pos2 = varm.GetFirstVariablePosition();

            while (!pos2.IsNull)
            {
                IEdmVariable5 var2 = null;
                var2 = varm.GetNextVariable(pos2);

                //Variabelen Name prüfen
                if (var2.Name != _variableName)
                {
                    // Every name that does not match empties the list. By the time a match
                    // arrives, the Add below usually creates entry 0. If the very first variable
                    // matches, the entry the caller created stays at index 0 and is the one
                    // filled.
                    variablefromdb.Clear();
                    continue;
                }
                
                variablefromdb.Add(new VariableSet());

                variablefromdb[0].variableID = var2.ID;
                variablefromdb[0].variableName = var2.Name;

                // Fills the three flag fields of entry 0 from the vault flags, then sets _type for
                // use further down.
                TransFlag(var2.Flags);
                TransType(var2.VariableType.ToString());

                //Attribute aus der Variabel auslesen und Prüfung
                IEdmPos5 pos4 = null;
                pos4 = var2.GetFirstAttributePosition("");

                //Attribut Block wird in Liste geschrieben
                blockfromdb.Clear();
                while (!pos4.IsNull)
                {
                    IEdmAttribute5 attribut = null;
                    attribut = var2.GetNextAttribute(pos4);

                    var _block = new BlockAttribute()
                    {
                        block = attribut.BlockName,
                        attribut = attribut.Name,
                        erweiterung = attribut.Extensions.Replace("_Extens", "")
                    };

                    blockfromdb.Add(_block);
                }

                // Sortieren der Liste nach block
                if (blockfromdb.Count > 0)
                {
                    blockfromdb = blockfromdb.OrderBy(i => i.block).ToList();
                }

                variablefromdb[0].vartype = _type;

                // Stops after the first match; the rest of the vault is not read.
                break;
            }

            // A name that the vault doesn't hold leaves one empty entry without a name, as the
            // callers read entry 0.
            if (variablefromdb.Count == 0)
            {
                variablefromdb.Add(new VariableSet());
            }
        }

        /// <summary>
        /// Resize the Frame after reloading the variable.
        /// </summary>
        private void resizeFrame()
        {
            foreach (var field in Sonderfelderliste())
            {
                ComboBox _field1 = grpVariable.Controls["cboBlockP" + field.Substring(field.Length - 1)] as ComboBox;
                ComboBox _field2 = grpVariable.Controls["cboAttributP" + field.Substring(field.Length - 1)] as ComboBox;
                ComboBox _field3 = grpVariable.Controls["cboErweiterungP" + field.Substring(field.Length - 1)] as ComboBox;
                Button _field4 = grpVariable.Controls["btnDeleteLineP" + field.Substring(field.Length - 1)] as Button;

                grpVariable.Controls.Remove(_field1);
                grpVariable.Controls.Remove(_field2);
                grpVariable.Controls.Remove(_field3);
                grpVariable.Controls.Remove(_field4);

                _field2.DropDown -= CboAttribut_DropDown;
                _field3.DropDown -= CboErweiterung_DropDown;
            }

            // The same position the designer gives btnAddBlock, just below the PRPSHEET row.
            btnAddBlock.Location = new Point(9, 299);

            if (variablefromdb.Count > 0)
            {
                variablefromdb[0].sonderfelder = 0;

                if (renewVariable)
                {
                    _variablechanged[0].sonderfelder = 0;
                }
            }
        }

        /// <summary>
        /// Add a line for new Block erweiterung.
        /// </summary>
        private void AddBlockLinie()
        {
            // At most five extra lines are allowed. The counter is raised first and then used for
            // both the control names and the vertical position. For example, the first line gets
            // the suffix 1 and Y = 269 + 27 × 1 = 296; the second gets Y = 323.
            if (variablefromdb[0].sonderfelder < 5)
            {
                int _posX0 = 9;
                // The attribute and extension columns line up with the customproperty row above
                // them.
                int _posX1 = txtAttributCustomProperty.Location.X;
                int _posX2 = cboErweiterungCustomProperty.Location.X;
                int _posX3 = 683;
                int _posY = 269;

                variablefromdb[0].sonderfelder = variablefromdb[0].sonderfelder + 1;

                if (renewVariable)
                {
                    // Keeps the form-side counter in step while a loaded variable is being written
                    // into the controls.
                    _variablechanged[0].sonderfelder = _variablechanged[0].sonderfelder + 1;
                }

                // ComboBox-Block 
                ComboBox _cboP1 = new ComboBox
                {
                    Size = new Size(140, 24),
                    Name = "cboBlockP" + variablefromdb[0].sonderfelder,
                    Location = new Point(_posX0, _posY + Zeilenabstand * variablefromdb[0].sonderfelder)
                };

                grpVariable.Controls.Add(_cboP1);
                _cboP1.TextChanged += new EventHandler(CboBlock_TextChanged);
                // The block text chosen here decides which attribute names CboAttribut_DropDown
                // offers on the same line.
                _cboP1.Items.Add("customproperty");
                _cboP1.Items.Add("PrpStr");
                _cboP1.Items.Add("FIRMENDATEN");
                _cboP1.Items.Add("PRPSHEET");
                _f.enabledColor(_cboP1, true);

                // ComboBox-Attribut
                ComboBox _cboP2 = new ComboBox
                {
                    Size = txtAttributCustomProperty.Size,
                    Name = "cboAttributP" + variablefromdb[0].sonderfelder,
                    Location = new Point(_posX1, _posY + Zeilenabstand * variablefromdb[0].sonderfelder)
                };

                grpVariable.Controls.Add(_cboP2);
                // Attribute and extension start greyed; CboBlock_TextChanged enables them once a
                // block is entered.
                _f.enabledColor(_cboP2, false);
                _cboP2.DropDown += new EventHandler(CboAttribut_DropDown);
                _cboP2.TextChanged += new EventHandler(CboAttribut_TextChanged);

                // ComboBox-Erweiterung
                ComboBox _cboP3 = new ComboBox
                {
                    Size = cboErweiterungCustomProperty.Size,
                    Name = "cboErweiterungP" + variablefromdb[0].sonderfelder,
                    Location = new Point(_posX2, _posY + Zeilenabstand * variablefromdb[0].sonderfelder),
                    Enabled = false
                };

                grpVariable.Controls.Add(_cboP3);
                _f.enabledColor(_cboP3, false);
                _cboP3.DropDown += new EventHandler(CboErweiterung_DropDown);
                _cboP3.TextChanged += new EventHandler(CboErweiterung_TextChanged);

                // Button_Löschen 
                Button _btnP4 = new Button
                {
                    Size = new Size(20, 20),
                    Text = "X",
                    Name = "btnDeleteLineP" + variablefromdb[0].sonderfelder,
                    Location = new Point(_posX3, _posY + 2 + Zeilenabstand * variablefromdb[0].sonderfelder),
                    Font = new Font("Arial", 8)
                };
                grpVariable.Controls.Add(_btnP4);
                _btnP4.Click += new EventHandler(BtnDeleteLine_Click);

                // AttributButton neu setzen
                btnAddBlock.Location = new Point(btnAddBlock.Left, btnAddBlock.Top 
                    + Zeilenabstand);
            }
            else
            {
                MessageBox.Show("Sie können keine weiteren " + variablefromdb[0].sonderfelder + 
                    " Sonderfelder hinzufügen!",
                   "Feldbefüllung",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fill a List with all Sonderfelder.
        /// </summary>
        /// <returns> Return a strint List with all Sonderfelder</returns>
        private List<string> Sonderfelderliste()
        {
            // Collects the delete button names in the order they appear in grpVariable.Controls.
            // There is one name per extra line, and the last character of each name is that line's
            // number.
            List<string> felderliste = grpVariable.Controls.Cast<Control>()
                .Where(SubControl => SubControl.Name.StartsWith("btnDeleteLine"))
                .Select(SubControl => SubControl.Name)
                .ToList();

            return felderliste;
        }

        /// <summary>
        /// Attribute to the ComboBox.
        /// </summary>
        private void CboAttribut_DropDown(object sender, EventArgs e)
        {
            // The sender is this line's attribute box. The block box with the same line digit
            // decides which fixed list of attribute names is offered.
            ComboBox _cboBlock = (ComboBox)sender;

            string _Field = "cboBlockP" + _cboBlock.Name.Substring(_cboBlock.Name.Length-1);
            foreach (Control _ctl in grpVariable.Controls)
            {
                if (_ctl.Name == _Field)
                {
                    ComboBox _txtCtl = _ctl as ComboBox;

                    if (_txtCtl.Text == "PrpStr")
                    {
                        _cboBlock.Items.Clear();
                        _cboBlock.Items.Add("Anlagenummer");
                        _cboBlock.Items.Add("AufAnfDatum");
                        _cboBlock.Items.Add("STATUS_1_DATUM");
                        _cboBlock.Items.Add("STATUS");
                        _cboBlock.Items.Add("Stk");
                        _cboBlock.Items.Add("TeilIn");
                        _cboBlock.Items.Add("Text1");
                        _cboBlock.Items.Add("Text2");
                        _cboBlock.Items.Add("Text3");
                        _cboBlock.Items.Add("Text4");
                        _cboBlock.Items.Add("UnitKosten");
                        _cboBlock.Items.Add("Winkel");
                        _cboBlock.Items.Add("Norm");
                        _cboBlock.Items.Add("Bezeichnung1");
                        _cboBlock.Items.Add("Bezeichnung2");
                        _cboBlock.Items.Add("Ausgleich");
                        return;
                    }

                    if (_txtCtl.Text == "FIRMENDATEN")
                    {
                        _cboBlock.Items.Clear();
                        _cboBlock.Items.Add("Auftragsnummer");
                        _cboBlock.Items.Add("Kommission");
                        _cboBlock.Items.Add("Kundenname");
                        _cboBlock.Items.Add("Kundenstand");
                        _cboBlock.Items.Add("Firmeneintrag");
                        return;
                    }

                    if (_txtCtl.Text == "PRPSHEET")
                    {
                        _cboBlock.Items.Clear();
                        _cboBlock.Items.Add("ItemType");
                        _cboBlock.Items.Add("Material-Nummer");
                        _cboBlock.Items.Add("Bezeichnung");
                        _cboBlock.Items.Add("Gewicht");
                        _cboBlock.Items.Add("SN Rev");
                        return;
                    }

                    // A block with no known list leaves the attribute box with no entries, so the
                    // user can only type a name.
                    _cboBlock.Items.Clear();
                    return;
                }
            }
        }

        /// <summary>
        ///Extension from Attribut to the ComboBox.
        /// </summary>
        private void CboErweiterung_DropDown(object sender, EventArgs e)
        {
            // Uses the same filling routine as the two fixed extension boxes.
            fillExtensions((ComboBox)sender);
        }

        /// <summary>
        /// Fill the extension list of the passed combobox.
        /// </summary>
        /// <param name="field">field where the Extension has to be filled</param>
        private void fillExtensions(ComboBox field)
        {
            // Collects the extension names used by every attribute of every variable in the vault,
            // each added only once. Entries are never cleared, so the list only grows between
            // drop-downs. A non-empty vault text assumes _vault is logged in.
            if (!string.IsNullOrEmpty(cboVault.Text))
            {
                IEdmVariableMgr6 varm = null;
                varm = (IEdmVariableMgr6)_vault;
                IEdmPos5 pos2 = null;
                pos2 = varm.GetFirstVariablePosition();

                while (!pos2.IsNull)
                {
                    IEdmVariable5 var2 = null;
                    var2 = varm.GetNextVariable(pos2);

                    IEdmPos5 pos4 = null;
                    pos4 = var2.GetFirstAttributePosition("");

                    while (!pos4.IsNull)
                    {
                        IEdmAttribute5 attribut = null;
                        attribut = var2.GetNextAttribute(pos4);

                        if (field.Items.Contains(attribut.Extensions.Replace("_Extens", ""))==false)
                        {
                            field.Items.Add(attribut.Extensions.Replace("_Extens", ""));
                        }
                    }
                }
            }
        }

        /// <summary>
        ///Select the Text from the Blockbox.
        /// </summary>
        private void CboBlock_TextChanged(object sender, EventArgs e)
        {
            ComboBox _cboBlock = sender as ComboBox;

            ComboBox _cboAttribut = grpVariable.Controls["cboAttributP" + _cboBlock.Name
                .Substring(_cboBlock.Name.Length - 1)] as ComboBox;
            ComboBox _cboErweiterung = grpVariable.Controls["cboErweiterungP" + _cboBlock.Name
                .Substring(_cboBlock.Name.Length - 1)] as ComboBox;

            // With no block chosen, the attribute and extension boxes on this line are greyed; the
            // block box itself always stays enabled.
            if (string.IsNullOrEmpty(_cboBlock.Text))
            {
                _f.enabledColor(_cboAttribut, false);
                _f.enabledColor(_cboErweiterung, false);
                _f.enabledColor(_cboBlock, true);
            }
            else
            {
                _f.enabledColor(_cboAttribut, true);
                _f.enabledColor(_cboErweiterung, true);
                _f.enabledColor(_cboBlock, true);
            }

            CheckChangeButtonVisible();
        }

        /// <summary>
        ///Select the Text from the Attributebox.
        /// </summary>
        private void CboAttribut_TextChanged(object sender, EventArgs e)
        {
            ComboBox _cboAttribut = sender as ComboBox;

            _f.enabledColor(_cboAttribut, true);

            CheckChangeButtonVisible();
        }

        private void cboErweiterungCustomProperty_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing an entry in the customproperty extension box also refreshes its list from
            // the vault.
            fillExtensions(cboErweiterungCustomProperty);
        }

        private void cboErweiterungPRPSHEET_DropDown(object sender, EventArgs e)
        {
            fillExtensions(cboErweiterungPRPSHEET);
        }

        /// <summary>
        ///Select the Text from the Extensionbox.
        /// </summary>
        private void CboErweiterung_TextChanged(object sender, EventArgs e)
        {
            ComboBox _cboErweiterung = sender as ComboBox;

            _f.enabledColor(_cboErweiterung, true);

            CheckChangeButtonVisible();
        }

        /// <summary>
        /// Remove one line of changeable Fields.
        /// </summary>
        private void BtnDeleteLine_Click(object sender, EventArgs e)
        {
            Button _btnDelete = sender as Button;

            // Finds the clicked line by its button name and removes that line's four controls.
            for (int i = 0; i < variablefromdb[0].sonderfelder; i++)
            {
                foreach (object ctl in grpVariable.Controls)
                {
                    if (((Control)ctl).Name == _btnDelete.Name)
                    {
                        ComboBox _cboBlock = grpVariable.Controls["cboBlockP" +
                            _btnDelete.Name.Substring(_btnDelete.Name.Length - 1)] as ComboBox;
                        ComboBox _cboAttribut = grpVariable.Controls["cboAttributP" +
                            _btnDelete.Name.Substring(_btnDelete.Name.Length - 1)] as ComboBox;
                        ComboBox _cboErweiterung = grpVariable.Controls["cboErweiterungP" +
                            _btnDelete.Name.Substring(_btnDelete.Name.Length - 1)] as ComboBox;

                        grpVariable.Controls.Remove(_cboBlock);
                        grpVariable.Controls.Remove(_cboAttribut);
                        grpVariable.Controls.Remove(_cboErweiterung);
                        grpVariable.Controls.Remove(_btnDelete);

                        if (variablefromdb[0].sonderfelder == 0)
                        {
                            _cboAttribut.DropDown -= CboAttribut_DropDown;
                            _cboErweiterung.DropDown -= CboErweiterung_DropDown;
                        }
                    }
                }
            }

            // The "+" button moves up one pitch, the reverse of AddBlockLinie.
            btnAddBlock.Location = new Point(btnAddBlock.Left, btnAddBlock.Top - Zeilenabstand);

            List<string> sonderfelderliste = grpVariable.Controls.Cast<Control>()
                .Where(SubControl => SubControl.Name.StartsWith("btnDeleteLine"))
                .Select(SubControl => SubControl.Name)
                .ToList();

            foreach (string s in sonderfelderliste)
            {
                if (int.Parse(s.Substring(s.Length - 1)) >= int.Parse(_btnDelete.Name.Substring(_btnDelete.Name.Length - 1)))
                {
                    ComboBox _cboErweiterung = grpVariable.Controls["cboErweiterungP" +
                        s.Substring(s.Length - 1)] as ComboBox;
                    ComboBox _cboAttribut = grpVariable.Controls["cboAttributP" +
                        s.Substring(s.Length - 1)] as ComboBox;
                    ComboBox _cboBlock = grpVariable.Controls["cboBlockP" +
                        s.Substring(s.Length - 1)] as ComboBox;
                    Button _btnDeleteLine = grpVariable.Controls["btnDeleteLineP" +
                        s.Substring(s.Length - 1)] as Button;

                    _cboBlock.Location = new Point(_cboBlock.Left, _cboBlock.Top - Zeilenabstand);
                    _cboErweiterung.Location = new Point(_cboErweiterung.Left, _cboErweiterung.Top - Zeilenabstand);
                    _cboAttribut.Location = new Point(_cboAttribut.Left, _cboAttribut.Top - Zeilenabstand);
                    _btnDeleteLine.Location = new Point(_btnDeleteLine.Left, _btnDeleteLine.Top - Zeilenabstand);

                    // The moved line takes the number of the line above, so the next added line
                    // gets a free number.
                    int _nummer = int.Parse(s.Substring(s.Length - 1)) - 1;
                    _cboBlock.Name = "cboBlockP" + _nummer;
                    _cboErweiterung.Name = "cboErweiterungP" + _nummer;
                    _cboAttribut.Name = "cboAttributP" + _nummer;
                    _btnDeleteLine.Name = "btnDeleteLineP" + _nummer;
                }
            }

            // Only the loaded-side counter is lowered here. The form-side counter is recounted on
            // the next read of Blockchanged.
            variablefromdb[0].sonderfelder = variablefromdb[0].sonderfelder - 1;

            CheckChangeButtonVisible();
        }

        /// <summary>
        /// Translate the Flag into Variable Type.
        /// </summary>
        /// <param name="value">the given value</param>
        public void TransFlag(int value)
        {
            // Maps the vault flag value to the three checkbox fields: 0 sets none, 1 sets
            // eindeutig, 2 sets pflichtwert and 3 sets both. 4 and 8 set versionsfrei together
            // with one of the two cboVersionsfrei choices. Any other value leaves entry 0
            // unchanged.
            if (value == 0)
            {
                variablefromdb[0].versionsfrei = false;
                variablefromdb[0].pflichtwert = false;
                variablefromdb[0].eindeutig = false;
                return;
            }
            if (value == 1)
            {
                variablefromdb[0].versionsfrei = false;
                variablefromdb[0].pflichtwert = false;
                variablefromdb[0].eindeutig = true;
                return;
            }
            if (value == 2)
            {
                variablefromdb[0].versionsfrei = false;
                variablefromdb[0].pflichtwert = true;
                variablefromdb[0].eindeutig = false;
                return;
            }
            if (value == 3)
            {
                variablefromdb[0].versionsfrei = false;
                variablefromdb[0].pflichtwert = true;
                variablefromdb[0].eindeutig = true;
                return;
            }
            if (value == 4)
            {
                variablefromdb[0].versionsfrei = true;
                variablefromdb[0].versionsfreiTyp = "Datei";
                variablefromdb[0].pflichtwert = false;
                variablefromdb[0].eindeutig = false;
                return;
            }
            if (value == 8)
            {
                variablefromdb[0].versionsfrei = true;
                variablefromdb[0].versionsfreiTyp = "Unterbaugruppe BEL";
                variablefromdb[0].pflichtwert = false;
                variablefromdb[0].eindeutig = false;
                return;
            }
        }

        /// <summary>
        /// Loads the variables in the right places.
        /// </summary>
        private void setVarListSet()
        {
            // Runs only while renewVariable is set. It clears the extra lines and both toggles,
            // then places each loaded block row. The first customproperty row and the first
            // PRPSHEET row, compared case-insensitively, go into the fixed rows, and every other
            // row gets a new extra line.
            if (renewVariable)
            {
                resizeFrame();

                chkCustomProperty.Checked = false;
                chkPRPSHEET.Checked = false;

                txtAttributCustomProperty.Enabled = false;
                cboErweiterungCustomProperty.Enabled = false;
                txtAttributPRPSHEET.Enabled = false;
                cboErweiterungPRPSHEET.Enabled = false;

                int bedcustomallocate = 0;
                int bedprpallocate = 0;

                for (int i = 0; i < blockfromdb.Count; i++)
                {
                    // Two customproperty rows, for example, fill the fixed row with the first one
                    // and put the second into an extra line.
                    if (blockfromdb[i].block.ToLower() == "customproperty" && bedcustomallocate == 0)
                    {
                        chkCustomProperty.Checked = true;
                        txtAttributCustomProperty.Text = blockfromdb[i].attribut;
                        cboErweiterungCustomProperty.Text = blockfromdb[i].erweiterung;
                        bedcustomallocate++;
                    }
                    else if (blockfromdb[i].block.ToLower() == "prpsheet" && bedprpallocate == 0)
                    {
                        chkPRPSHEET.Checked = true;
                        txtAttributPRPSHEET.Text = blockfromdb[i].attribut;
                        cboErweiterungPRPSHEET.Text = blockfromdb[i].erweiterung;
                        bedprpallocate++;
                    }
                    else
                    {
                        AddBlockLinie();

                        // The line just added carries the current counter as its suffix, so it is
                        // found by that number and filled with the row's values.
                        foreach (Control ctl in grpVariable.Controls)
                        {
                            if (ctl.Name == "cboBlockP" + variablefromdb[0].sonderfelder)
                            {
                                ComboBox _cboBlock = ctl as ComboBox;
                                ComboBox _cboAttribut = grpVariable.Controls["cboAttributP" + variablefromdb[0].sonderfelder] as ComboBox;
                                ComboBox _cboErweiterung = grpVariable.Controls["cboErweiterungP" + variablefromdb[0].sonderfelder] as ComboBox;

                                _cboBlock.Text = blockfromdb[i].block;
                                _cboAttribut.Text = blockfromdb[i].attribut;
                                _cboErweiterung.Text = blockfromdb[i].erweiterung;
                            }
                        }
                    }
                }

                // The flags are set after the block rows. Checking chkVersionsfrei here runs its
                // handler, which unchecks both fixed rows and removes the extra lines that were
                // just filled.
                cboTyp.Text = variablefromdb[0].vartype;

                chkVersionsfrei.Checked = variablefromdb[0].versionsfrei;
                cboVersionsfrei.Text = variablefromdb[0].versionsfreiTyp;
                chkPflichtwert.Checked = variablefromdb[0].pflichtwert;
                chkEindeutig.Checked = variablefromdb[0].eindeutig;
            }
        }

        /// <summary>
        /// Translate Variabletyp to the source.
        /// </summary>
        /// <param name="value">VarType</param>
        public void TransType(string value)
        {
            // Maps the name of the vault's variable type to a cboTyp entry. Integer and float
            // types both become "Zahl", and an unmatched name leaves _type as it was.
            if (value == "EdmVarType_Text")
            {
                _type = "Text";
                return;
            }
            if (value == "edmVarList")
            {
                _type = "Liste";
                return;
            }
            if (value == "EdmVarType_Float" || value == "EdmVarType_Int")
            {
                _type = "Zahl";
                return;
            }
            if (value == "EdmVarType_Date")
            {
                _type = "Datum";
                return;
            }
            if (value == "EdmVarType_Bool")
            {
                _type = "Ja Nein";
                return;
            }
        }

        /// <summary>
        /// Add one line to changeable fields.
        /// </summary>
        private void btnAddBlock_Click(object sender, EventArgs e)
        {
            // Adds an empty line, then rechecks the overwrite button because the block count has
            // changed.
            AddBlockLinie();
            CheckChangeButtonVisible();
        }

        private void cboVarName_TextChanged(object sender, EventArgs e)
        {
            // Typing a variable name pre-fills both fixed attribute names with that same text.
            txtAttributCustomProperty.Text = cboVarName.Text;
            txtAttributPRPSHEET.Text = cboVarName.Text;

            _f.enabledColor(cboVarName, true);
        }

        private void cboErweiterungCustomProperty_TextChanged(object sender, EventArgs e)
        {
            _f.enabledColor(cboErweiterungCustomProperty, true);
            CheckChangeButtonVisible();
        }

        private void cboErweiterungPRPSHEET_TextChanged(object sender, EventArgs e)
        {
            _f.enabledColor(cboErweiterungPRPSHEET, true);
            CheckChangeButtonVisible();
        }

        private void txtAttributCustomProperty_TextChanged(object sender, EventArgs e)
        {
            _f.enabledColor(txtAttributCustomProperty, true);
            CheckChangeButtonVisible();
        }

        private void txtAttributPRPSHEET_TextChanged(object sender, EventArgs e)
        {
            _f.enabledColor(txtAttributPRPSHEET, true);
            CheckChangeButtonVisible();
        }

        /// <summary>
        /// Add a new Variable to the db and to the PDM vault.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The checks run in this order: vault, name, type, the two fixed rows, then every
            // extra line. The first failure shows a message, focuses the field and stops.
            if (string.IsNullOrEmpty(cboVault.Text))
            {
                MessageBox.Show("Bitte einen Tresor auswählen" + lblVault.Text + " darf nicht leer sein!",
                    "Variablen erstellen",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                cboVarName.Focus();
                return;
            }

            if (string.IsNullOrEmpty(cboVarName.Text))
            {
                MessageBox.Show("Bitte Variablen Name auswählen" + lblName.Text + " darf nicht leer sein!",
                    "Variablen erstellen",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                cboVarName.Focus();
                return;
            }

            if (string.IsNullOrEmpty(cboTyp.Text))
            {
                MessageBox.Show("Bitte Variablen Typ auswählen" + lblTyp.Text + " darf nicht leer sein!",
                    "Variablen erstellen",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                cboTyp.Focus();
                return;
            }

            if (chkCustomProperty.Checked == true)
            {
                if (string.IsNullOrEmpty(txtAttributCustomProperty.Text))
                {
                    MessageBox.Show("'" + chkCustomProperty.Text +"' Attribut darf nicht leer sein!",
                        "Variablen erstellen",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    txtAttributCustomProperty.Focus();
                    return;
                }

                if (string.IsNullOrEmpty(cboErweiterungCustomProperty.Text))
                {
                    MessageBox.Show("'" + chkCustomProperty.Text + "' Erweiterung darf nicht leer sein!",
                        "Variablen erstellen",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    cboErweiterungCustomProperty.Focus();
                    return;
                }
            }

            if (chkPRPSHEET.Checked == true)
            {
                if (string.IsNullOrEmpty(txtAttributPRPSHEET.Text))
                {
                    MessageBox.Show("'" + chkPRPSHEET.Text + "' Attribut darf nicht leer sein!",
                        "Variablen erstellen",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    txtAttributPRPSHEET.Focus();
                    return;
                }

                if (string.IsNullOrEmpty(cboErweiterungPRPSHEET.Text))
                {
                    MessageBox.Show("'" + chkPRPSHEET.Text + "' Erweiterung darf nicht leer sein!",
                        "Variablen erstellen",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    cboErweiterungPRPSHEET.Focus();
                    return;
                }
            }

            // The counter used here is the one last recounted by Blockchanged. Lines are named
            // 1..n, which is why the loop looks up suffix i + 1.
            for (int i = 0; i < _variablechanged[0].sonderfelder; i++)
            {
                foreach (Control ctl in grpVariable.Controls)
                {
                    if (ctl.Name == "cboBlockP" + (i + 1))
                    {
                        ComboBox _cboAttribut = grpVariable.Controls["cboAttributP" + (i + 1)] as ComboBox;
                        ComboBox _cboErweiterung = grpVariable.Controls["cboErweiterungP" + (i + 1)] as ComboBox;
                        ComboBox _cboBlock = ctl as ComboBox;

                        if (string.IsNullOrEmpty(_cboBlock.Text))
                        {
                            MessageBox.Show("Bitte '" 
                                + "' Erweiterung auswählen!",
                            "Variablen erstellen",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                            _cboBlock.Focus();
                            return;
                        }

                        if (string.IsNullOrEmpty(_cboAttribut.Text))
                        {
                            MessageBox.Show("'" + _cboBlock.Text + "' Attribut ist nicht angegeben!",
                            "Variablen erstellen",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                            _cboAttribut.Focus();

                            return;
                        }

                        if (string.IsNullOrEmpty(_cboErweiterung.Text))
                        {
                            MessageBox.Show("'" + _cboBlock.Text + "' Block ist nicht angegeben!",
                            "Variablen erstellen",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                            _cboErweiterung.Focus();

                            return;
                        }
                    }
                }
            }
            
            // Nothing is written unless the helper confirms a working SQL connection.
            if (!_f.CheckSQLConnection())
            {
                return;
            }

            bool _VersFrei = false;
            bool _verseindeutig = false;

            // "Datei" sets the Versionsfrei column; the other choice sets Versionsfreieigenschaft
            // instead. Without Versionsfrei both stay false.
            if (chkVersionsfrei.Checked == true)
            {
                if (cboVersionsfrei.Text == "Datei")
                {
                    _VersFrei = true;
                }
                else
                {
                    _verseindeutig = true;
                }
            }

            // A returned ID of 0 is treated as "no such row" and leads to an INSERT. Otherwise, if
            // the stored name reads back equal, the row is updated by its ID. Any other result is
            // reported as already existing.
            if (_f.SQLQueryInt("SELECT ID FROM PDMTVariablen WHERE Name = '" 
                + Sql(Variablechanged[0].variableName) + "'", _f.Database) == 0)
            {
                string _sqlVar;

                // The type is stored as the combo index plus one: Text 1, Datum 2, Zahl 3, Ja Nein
                // 4, Liste 5. The booleans go in as the text "True" or "False". For a newer
                // client, the extra columns receive fixed default values.
                if (int.Parse(txtClientVersion.Text) <= 2020)
                {
                    _sqlVar = "INSERT INTO PDMTVariablen (Name, Type, Eindeutig, Pflichtwert, " +
                        "Versionsfrei, Versionsfreieigenschaft, Standardwert, Testwert, " +
                        "_PDM_IsLocalCreator, _PDM_IsSearchable, _PDM_StoreOnCheckIn, _PDM_UseOnCopy) " +
                        "VALUES ( '" + Sql(Variablechanged[0].variableName) + "', '"
                        + (cboTyp.SelectedIndex + 1) + "', '" + chkEindeutig.Checked + "', '"
                        + chkPflichtwert.Checked + "', '" + _VersFrei + "', '"
                        + _verseindeutig + "', '', '', '0', '1', '1', '0');";
                }
                else
                {
                    _sqlVar = "INSERT INTO PDMTVariablen (Name, Type, Eindeutig, Pflichtwert, " +
                        "Versionsfrei, Versionsfreieigenschaft, Standardwert, Testwert, " +
                        "_PDM_IsLocalCreator, _PDM_IsConfigurabel, _PDM_IsSearchable, _PDM_StoreOnCheckIn, _PDM_UseOnCopy, " +
                        "Name_LocalCreator, Farbe, ToDelete, Sichern, Konstruktion, Arbeitsplan, " +
                        "Marcom, Datenaustausch, TabellenID) " +
                        "VALUES ( '" + Sql(Variablechanged[0].variableName) + "', '" 
                        + (cboTyp.SelectedIndex + 1) + "', '" + chkEindeutig.Checked + "', '" 
                        + chkPflichtwert.Checked + "', '" + _VersFrei + "', '" 
                        + _verseindeutig + "', '', '', '0', '0', '1', '1', '0', 'PDM', '0', '0', '0', '0', '0', '0', '0', '0');";
                }

                // The && short-circuits, so the attributes are written only when the variable row
                // was saved.
                if (_f.SQLExecute(_sqlVar, _f.Database)
                    && insertAttribute())
                {
                    MessageBox.Show("Die Variable '" + Variablechanged[0].variableName
                                + "' wurde hinzugefügt!",
                                "Variablen erstellen",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Die Variable '" + Variablechanged[0].variableName
                                + "'konnte nicht hinzugefügt werden!",
                                "Variablen erstellen",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                }
            }
            else if (_f.SQLQuery("SELECT Name FROM PDMTVariablen WHERE Name = '" 
                + Sql(Variablechanged[0].variableName) + "'", _f.Database) == _variablechanged[0].variableName)
            {

                // The ID is read again because entry 0 holds no ID when the name was typed but
                // never loaded.
                variablefromdb[0].variableID = _f.SQLQueryInt("SELECT ID FROM PDMTVariablen WHERE Name = '" 
                    + Sql(Variablechanged[0].variableName) + "'", _f.Database);

                string _sqlVar;

                if (int.Parse(txtClientVersion.Text) <= 2020)
                {
                    _sqlVar = "UPDATE PDMTVariablen SET Name ='" + Sql(Variablechanged[0].variableName) + "', Type ='"
                    + (cboTyp.SelectedIndex + 1) + "', Eindeutig ='" + chkEindeutig.Checked + "', Pflichtwert ='"
                    + chkPflichtwert.Checked + "', Versionsfrei ='" + _VersFrei + "', Versionsfreieigenschaft ='"
                    + _verseindeutig + "' WHERE ID = " + variablefromdb[0].variableID;
                }
                else
                {
                    _sqlVar = "UPDATE PDMTVariablen SET Name ='" + Sql(Variablechanged[0].variableName) + "', Type ='"
                    + (cboTyp.SelectedIndex + 1) + "', Eindeutig ='" + chkEindeutig.Checked + "', Pflichtwert ='"
                    + chkPflichtwert.Checked + "', Versionsfrei ='" + _VersFrei + "', Versionsfreieigenschaft ='"
                    + _verseindeutig + "', Farbe = '0', Sichern = '0', ToDelete = '0', Konstruktion = '0', " +
                    "Arbeitsplan = '0', Marcom = '0', Datenaustausch = '0', TabellenID = '0' WHERE ID =" + variablefromdb[0].variableID;
                }

                if (_f.SQLExecute(_sqlVar, _f.Database)
                    && insertAttribute())
                {
                    MessageBox.Show("Die Variable '" + Variablechanged[0].variableName
                                + "' wurde hinzugefügt!",
                                "Variablen erstellen",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Die Variable '" + Variablechanged[0].variableName
                                + "'konnte nicht hinzugefügt werden!",
                                "Variablen erstellen",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Die Variable '" + Variablechanged[0].variableName
                        + "' existiert bereits!",
                        "Variablen erstellen",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }

            // Reloads from the vault afterwards so the change check compares against fresh values;
            // with renewVariable false the controls keep their text.
            LoadVariable(cboVarName.Text);

            cboVarName.Focus();
            cboVarName.SelectAll();

            CheckChangeButtonVisible();
        }

        /// <summary>
        /// Insert or update the attributes in the db.
        /// </summary>
        /// <returns></returns>
        private bool insertAttribute()
        {
            // Writes one link row for each checked fixed row and each extra line, then its
            // extensions. The fixed rows find their block ID through the label texts, and the
            // extra lines through their block box. Any exception makes the whole call return
            // false.
            bool _successful = false;
            string insertAttribut = null;

            try
            {
                // Every attribute is linked to the saved variable by its ID.
                int _variableID = _f.SQLQueryInt("SELECT ID FROM PDMTVariablen WHERE Name = @name", _f.Database,
                    new SqlParameter("@name", Variablechanged[0].variableName));

                if (chkCustomProperty.Checked == true)
                {
                    int _blockID = _f.SQLQueryInt("SELECT ID FROM PDMTTabellen WHERE Name = '" 
                        + Sql(lblCustomProperty.Text) + "'", _f.Database);
                    
                    insertAttribut = "INSERT INTO PDMTZAttributetoVariablen (BlockID, Attribut, VariablenID) " +
                        "VALUES ('" + _blockID + "','" + Sql(txtAttributCustomProperty.Text) + "', '" + _variableID + "');";

                    _f.SQLExecute(insertAttribut, _f.Database);

                    insertExtensions(_variableID, cboErweiterungCustomProperty, 
                        _blockID, txtAttributCustomProperty.Text);
                }

                if (chkPRPSHEET.Checked == true)
                {
                    int _blockID =_f.SQLQueryInt("SELECT ID FROM PDMTTabellen WHERE Name = '" 
                        + Sql(lblPRPSHEET.Text) + "'", _f.Database);

                    insertAttribut = "INSERT INTO PDMTZAttributetoVariablen (BlockID, Attribut, VariablenID) " +
                        "VALUES ('" + _blockID + "','" + Sql(txtAttributPRPSHEET.Text) + "', '" + _variableID + "');";

                    _f.SQLExecute(insertAttribut, _f.Database);

                    insertExtensions(_variableID, cboErweiterungPRPSHEET, 
                        _blockID, txtAttributPRPSHEET.Text);
                }

                foreach (string field in Sonderfelderliste())
                {
                    ComboBox _comboBoxErweiterung = grpVariable.Controls["cboErweiterungP" +
                        field.Substring(field.Length - 1)] as ComboBox;
                    ComboBox _comboBoxAttribut = grpVariable.Controls["cboAttributP" +
                        field.Substring(field.Length - 1)] as ComboBox;
                    ComboBox _comboBoxBlock = grpVariable.Controls["cboBlockP" +
                        field.Substring(field.Length - 1)] as ComboBox;

                    int _blockID =_f.SQLQueryInt("SELECT ID FROM PDMTTabellen WHERE Name = '" 
                        + Sql(_comboBoxBlock.Text) + "'", _f.Database);

                    insertAttribut = "INSERT INTO PDMTZAttributetoVariablen (BlockID, Attribut, VariablenID) " +
                        "VALUES ('" + _blockID + "','" + Sql(_comboBoxAttribut.Text) + "', '" 
                        + _variableID + "');";

                    _f.SQLExecute(insertAttribut, _f.Database);

                    insertExtensions(_variableID, _comboBoxErweiterung, _blockID, 
                        _comboBoxAttribut.Text);
                }

                _successful = true;
            }
            catch
            {
                _successful = false;
            }

            return _successful;
        }

        /// <summary>
        /// Insert Extensions to changeable attributes in the db.
        /// </summary>
        /// <param name="variableID">Variable ID of the current variable</param>
        /// <param name="comboBox">Extension combobox</param>
        /// <param name="blockID">The block ID of the fields</param>
        /// <param name="attribute">The class of the fields</param>
        private void insertExtensions(int variableID, ComboBox comboBox, int blockID, string attribute)
        {
            // The link row is looked up once before the loop, so the caller must have inserted it
            // first. Each split name is added to PDMTExtensions if missing, and its ID is then
            // read back and written into that link row.
            string[] _ext = _f.StringSplit(comboBox.Text);

            string InsertExtensions = null;

            int extensionID = 0;

            int _pdmzID = _f.SQLQueryInt("SELECT ID FROM PDMTZAttributetoVariablen " +
                "WHERE Attribut = '" + Sql(attribute) + "' AND VariablenID = '" 
                + variableID + "' AND BlockID = '" + blockID + "'", _f.Database);

            foreach (string _list in _ext)
            {
                if (_f.SQLQueryInt("SELECT ID FROM PDMTExtensions WHERE Name = '" + Sql(_list) + "'", _f.Database) == 0)
                {
                    InsertExtensions = "INSERT INTO PDMTExtensions (Name) VALUES ('" + Sql(_list) + "');";
                    _f.SQLExecute(InsertExtensions, _f.Database);
                }

                // A new extension is linked as well as one that was there already.
                extensionID = _f.SQLQueryInt("SELECT ID FROM PDMTExtensions WHERE Name = '" + Sql(_list) + "'", _f.Database);
                InsertExtensions = "UPDATE PDMTZAttributetoVariablen SET Extension1 ='" + extensionID + "' WHERE ID = '" + _pdmzID + "';";
                _f.SQLExecute(InsertExtensions, _f.Database);
            }
        }

        private void cboVarName_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the add, and F5 reloads the typed variable the same way as picking it
            // from the list.
            if (e.KeyCode == Keys.Return)
            {
                btnAdd_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F5 && !string.IsNullOrEmpty(cboVarName.Text))
            {
                cboVarName_SelectedIndexChanged(sender, e);
            }
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            // Updates the row with the ID that was loaded, then runs four stored procedures in the
            // same batch. Each gets the loaded name and the new name from the form, so a rename is
            // carried into the other tables.
            if (string.IsNullOrEmpty(cboVault.Text))
            {
                return;
            }

            bool _VersFrei = false;
            bool _verseindeutig = false;

            if (chkVersionsfrei.Checked == true)
            {
                if (cboVersionsfrei.Text == "Datei")
                {
                    _VersFrei = true;
                }
                else
                {
                    _verseindeutig = true;
                }
            }

            string _sqlQuery;
            if (int.Parse(txtClientVersion.Text) <= 2020)
            {
                _sqlQuery = "UPDATE PDMTVariablen SET Name ='" + Sql(Variablechanged[0].variableName) + "', Type ='"
                    + (cboTyp.SelectedIndex + 1) + "', Eindeutig ='" + chkEindeutig.Checked + "', Pflichtwert ='"
                    + chkPflichtwert.Checked + "', Versionsfrei ='" + _VersFrei + "', Versionsfreieigenschaft ='"
                    + _verseindeutig + "' WHERE ID = " + variablefromdb[0].variableID;
            }
            else
            {
                _sqlQuery = "UPDATE PDMTVariablen SET Name ='" + Sql(Variablechanged[0].variableName) + "', Type ='"
                    + (cboTyp.SelectedIndex + 1) + "', Eindeutig ='" + chkEindeutig.Checked + "', Pflichtwert ='"
                    + chkPflichtwert.Checked + "', Versionsfrei ='" + _VersFrei + "', Versionsfreieigenschaft ='"
                    + _verseindeutig + "', Farbe = '0', Sichern = '0', ToDelete = '0', Konstruktion = '0', " +
                    "Arbeitsplan = '0', Marcom = '0', Datenaustausch = '0', TabellenID = '0' WHERE ID =" + variablefromdb[0].variableID;
            }

            _sqlQuery = _sqlQuery + Environment.NewLine + "EXEC changevariablename '"
                + Sql(variablefromdb[0].variableName) + "', '" + Sql(Variablechanged[0].variableName) + "'";
            _sqlQuery = _sqlQuery + Environment.NewLine + "EXEC changeexstenbemstr '" 
                + Sql(variablefromdb[0].variableName) + "', '" + Sql(Variablechanged[0].variableName) + "'";
            _sqlQuery = _sqlQuery + Environment.NewLine + "EXEC changeBlocknameL '" 
                + Sql(variablefromdb[0].variableName) + "', '" + Sql(Variablechanged[0].variableName) + "'";
            _sqlQuery = _sqlQuery + Environment.NewLine + "EXEC changelogdatei '" 
                + Sql(variablefromdb[0].variableName) + "', '" + Sql(Variablechanged[0].variableName) + "'";

            bool _successful = _f.SQLExecute(_sqlQuery, _f.Database);

            // Extensions named "_Extens" followed by the variable ID are removed together with
            // their links; for ID 42 the name searched is "_Extens42".
            DataTable _tableID = _f.FillData("SELECT ID FROM PDMTExtensions WHERE Name = '_Extens"
                + variablefromdb[0].variableID + "'", _f.Database);

            for (int i = 0; i < _tableID.Rows.Count; i++)
            {
                // &= keeps the result false once any statement has failed.
                _successful &= _f.SQLExecute("DELETE PDMTZAttributetoStamm WHERE ExtensionID IN ('"
                    + _tableID.Rows[i]["ID"].ToString() + "');",
                    _f.Database);

                _successful &= _f.SQLExecute("DELETE PDMTExtensions WHERE ID IN ('"
                    + _tableID.Rows[i]["ID"].ToString() + "');",
                    _f.Database);
            }

            // insertAttribute is evaluated first, so it always runs, even when an earlier
            // statement failed.
            if (insertAttribute() && _successful)
            {
                MessageBox.Show("Die Variable '" + cboVarName.Text
                    + "' wurde überschrieben!!",
                                "Variablen erstellen",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Die Variable '" + cboVarName.Text
                    + "' konnte nicht überschrieben werden!",
                                "Variablen erstellen",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }

            LoadVariable(cboVarName.Text);

            cboVarName.Focus();
            cboVarName.SelectAll();

            CheckChangeButtonVisible();
        }

        private void cboVault_DropDown(object sender, EventArgs e)
        {
            // Reloads the vault list every time the list opens.
            _f.LoadVaultViews(cboVault);
        }

        private void cboErweiterungCustomProperty_DropDown(object sender, EventArgs e)
        {
            fillExtensions(cboErweiterungCustomProperty);
        }

        private void chkVersionsfrei_CheckedChanged(object sender, EventArgs e)
        {
            // A version-free variable cannot be mandatory, unique or bound to a fixed block row.
            // The type choice appears with "Datei" as its default, and resizeFrame removes any
            // extra lines. Unchecking enables the boxes again but restores nothing.
            if (chkVersionsfrei.Checked)
            {
                chkPflichtwert.Checked = false;
                chkPflichtwert.Enabled = false;
                chkEindeutig.Checked = false;
                chkEindeutig.Enabled = false;

                chkCustomProperty.Checked = false;
                chkCustomProperty.Enabled = false;
                chkPRPSHEET.Checked = false;
                chkPRPSHEET.Enabled = false;

                cboVersionsfrei.Visible = true;
                cboVersionsfrei.Text = "Datei";

                resizeFrame();
            }
            else
            {
                chkPflichtwert.Enabled = true;
                chkEindeutig.Enabled = true;

                chkCustomProperty.Enabled = true;
                chkPRPSHEET.Enabled = true;

                cboVersionsfrei.Visible = false;
                cboVersionsfrei.Text = null;
            }

            CheckChangeButtonVisible();
        }

        private void cboTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckChangeButtonVisible();
        }

        private void chkPflichtwert_CheckedChanged(object sender, EventArgs e)
        {
            CheckChangeButtonVisible();
        }

        private void chkEindeutig_CheckedChanged(object sender, EventArgs e)
        {
            CheckChangeButtonVisible();
        }

        /// <summary>
        /// Disposes the designer components together with the control.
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
        /// Layout defined here is relied on in code. AddBlockLinie places extra lines below the
        /// PRPSHEET row, starting from Y 269 and using the customproperty columns as X positions.
        /// resizeFrame returns the "+" button to (9, 299), and the fixed label texts serve as block
        /// names in insertAttribute.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkPRPSHEET = new CheckBox();
            this.chkCustomProperty = new CheckBox();
            this.grpVariable = new GroupBox();
            this.txtClientVersion = new TextBox();
            this.btnAdd = new Button();
            this.btnChange = new Button();
            this.lblClientVersion = new Label();
            this.lblVault = new Label();
            this.lblPRPSHEET = new Label();
            this.lblDatabase = new Label();
            this.lblCustomProperty = new Label();
            this.txtDatabase = new TextBox();
            this.cboVarName = new ComboBox();
            this.cboVault = new ComboBox();
            this.btnAddBlock = new Button();
            this.cboVersionsfrei = new ComboBox();
            this.chkEindeutig = new CheckBox();
            this.chkPflichtwert = new CheckBox();
            this.chkVersionsfrei = new CheckBox();
            this.cboErweiterungPRPSHEET = new ComboBox();
            this.txtAttributPRPSHEET = new TextBox();
            this.lblErweiterung = new Label();
            this.cboErweiterungCustomProperty = new ComboBox();
            this.lblAttribut = new Label();
            this.lblBlock = new Label();
            this.txtAttributCustomProperty = new TextBox();
            this.lblTyp = new Label();
            this.lblName = new Label();
            this.cboTyp = new ComboBox();
            this.grpVariable.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkPRPSHEET
            // 
            this.chkPRPSHEET.Appearance = Appearance.Button;
            this.chkPRPSHEET.BackColor = Color.Transparent;
            this.chkPRPSHEET.BackgroundImageLayout = ImageLayout.Center;
            this.chkPRPSHEET.FlatAppearance.BorderColor = Color.White;
            this.chkPRPSHEET.FlatAppearance.BorderSize = 0;
            this.chkPRPSHEET.FlatAppearance.CheckedBackColor = Color.White;
            this.chkPRPSHEET.FlatStyle = FlatStyle.Flat;
            this.chkPRPSHEET.Font = new Font("Arial", 9.75F);
            this.chkPRPSHEET.Location = new Point(6, 270);
            this.chkPRPSHEET.Name = "chkPRPSHEET";
            this.chkPRPSHEET.Size = new Size(34, 23);
            this.chkPRPSHEET.TabIndex = 2;
            this.chkPRPSHEET.Text = "PRPSHEET";
            this.chkPRPSHEET.UseVisualStyleBackColor = false;
            this.chkPRPSHEET.CheckedChanged += new EventHandler(this.chkPRPSHEET_CheckedChanged);
            // 
            // chkCustomProperty
            // 
            this.chkCustomProperty.Appearance = Appearance.Button;
            this.chkCustomProperty.BackColor = Color.Transparent;
            this.chkCustomProperty.FlatAppearance.BorderColor = Color.White;
            this.chkCustomProperty.FlatAppearance.BorderSize = 0;
            this.chkCustomProperty.FlatAppearance.CheckedBackColor = Color.White;
            this.chkCustomProperty.FlatStyle = FlatStyle.Flat;
            this.chkCustomProperty.Font = new Font("Arial", 9.75F);
            this.chkCustomProperty.Location = new Point(6, 241);
            this.chkCustomProperty.Name = "chkCustomProperty";
            this.chkCustomProperty.Size = new Size(34, 23);
            this.chkCustomProperty.TabIndex = 27;
            this.chkCustomProperty.Text = "customproperty";
            this.chkCustomProperty.UseVisualStyleBackColor = false;
            this.chkCustomProperty.CheckedChanged += new EventHandler(this.chkCustomProperty_CheckedChanged);
            // 
            // grpVariable
            // 
            this.grpVariable.Controls.Add(this.txtClientVersion);
            this.grpVariable.Controls.Add(this.btnAdd);
            this.grpVariable.Controls.Add(this.btnChange);
            this.grpVariable.Controls.Add(this.lblClientVersion);
            this.grpVariable.Controls.Add(this.lblVault);
            this.grpVariable.Controls.Add(this.lblPRPSHEET);
            this.grpVariable.Controls.Add(this.lblDatabase);
            this.grpVariable.Controls.Add(this.lblCustomProperty);
            this.grpVariable.Controls.Add(this.txtDatabase);
            this.grpVariable.Controls.Add(this.cboVarName);
            this.grpVariable.Controls.Add(this.cboVault);
            this.grpVariable.Controls.Add(this.chkPRPSHEET);
            this.grpVariable.Controls.Add(this.chkCustomProperty);
            this.grpVariable.Controls.Add(this.btnAddBlock);
            this.grpVariable.Controls.Add(this.cboVersionsfrei);
            this.grpVariable.Controls.Add(this.chkEindeutig);
            this.grpVariable.Controls.Add(this.chkPflichtwert);
            this.grpVariable.Controls.Add(this.chkVersionsfrei);
            this.grpVariable.Controls.Add(this.cboErweiterungPRPSHEET);
            this.grpVariable.Controls.Add(this.txtAttributPRPSHEET);
            this.grpVariable.Controls.Add(this.lblErweiterung);
            this.grpVariable.Controls.Add(this.cboErweiterungCustomProperty);
            this.grpVariable.Controls.Add(this.lblAttribut);
            this.grpVariable.Controls.Add(this.lblBlock);
            this.grpVariable.Controls.Add(this.txtAttributCustomProperty);
            this.grpVariable.Controls.Add(this.lblTyp);
            this.grpVariable.Controls.Add(this.lblName);
            this.grpVariable.Controls.Add(this.cboTyp);
            this.grpVariable.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.grpVariable.Location = new Point(22, 16);
            this.grpVariable.Name = "grpVariable";
            this.grpVariable.Size = new Size(707, 457);
            this.grpVariable.TabIndex = 148;
            this.grpVariable.TabStop = false;
            this.grpVariable.Text = "Variable";
            // 
            // txtClientVersion
            // 
            this.txtClientVersion.Enabled = false;
            this.txtClientVersion.Location = new Point(514, 41);
            this.txtClientVersion.Name = "txtClientVersion";
            this.txtClientVersion.Size = new Size(166, 23);
            this.txtClientVersion.TabIndex = 159;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = SystemColors.MenuBar;
            this.btnAdd.FlatStyle = FlatStyle.Flat;
            this.btnAdd.Font = new Font("Arial", 9.75F);
            this.btnAdd.Location = new Point(9, 183);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(146, 30);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "Hinzufügen";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnChange
            // 
            this.btnChange.BackColor = SystemColors.MenuBar;
            this.btnChange.FlatStyle = FlatStyle.Flat;
            this.btnChange.Font = new Font("Arial", 9.75F);
            this.btnChange.Location = new Point(166, 183);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new Size(158, 30);
            this.btnChange.TabIndex = 7;
            this.btnChange.Text = "Überschreiben";
            this.btnChange.UseVisualStyleBackColor = false;
            this.btnChange.Visible = false;
            this.btnChange.Click += new EventHandler(this.btnChange_Click);
            // 
            // lblClientVersion
            // 
            this.lblClientVersion.AutoSize = true;
            this.lblClientVersion.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblClientVersion.Location = new Point(520, 19);
            this.lblClientVersion.Name = "lblClientVersion";
            this.lblClientVersion.Size = new Size(98, 16);
            this.lblClientVersion.TabIndex = 158;
            this.lblClientVersion.Text = "Client Version:";
            // 
            // lblVault
            // 
            this.lblVault.AutoSize = true;
            this.lblVault.BackColor = SystemColors.Window;
            this.lblVault.Font = new Font("Arial", 9.75F);
            this.lblVault.Location = new Point(9, 21);
            this.lblVault.Name = "lblVault";
            this.lblVault.Size = new Size(83, 16);
            this.lblVault.TabIndex = 154;
            this.lblVault.Text = "Tresor:";
            // 
            // lblPRPSHEET
            // 
            this.lblPRPSHEET.AutoSize = true;
            this.lblPRPSHEET.Font = new Font("Arial", 9.75F);
            this.lblPRPSHEET.Location = new Point(43, 274);
            this.lblPRPSHEET.Name = "lblPRPSHEET";
            this.lblPRPSHEET.Size = new Size(82, 16);
            this.lblPRPSHEET.TabIndex = 149;
            this.lblPRPSHEET.Text = "PRPSHEET";
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Font = new Font("Arial", 9.75F);
            this.lblDatabase.Location = new Point(351, 21);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new Size(77, 16);
            this.lblDatabase.TabIndex = 156;
            this.lblDatabase.Text = "Datenbank:";
            // 
            // lblCustomProperty
            // 
            this.lblCustomProperty.AutoSize = true;
            this.lblCustomProperty.Font = new Font("Arial", 9.75F);
            this.lblCustomProperty.Location = new Point(43, 244);
            this.lblCustomProperty.Name = "lblCustomProperty";
            this.lblCustomProperty.Size = new Size(112, 16);
            this.lblCustomProperty.TabIndex = 148;
            this.lblCustomProperty.Text = "customproperty";
            // 
            // txtDatabase
            // 
            this.txtDatabase.Enabled = false;
            this.txtDatabase.Font = new Font("Arial", 9.75F);
            this.txtDatabase.Location = new Point(348, 40);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Size = new Size(160, 23);
            this.txtDatabase.TabIndex = 157;
            // 
            // cboVarName
            // 
            this.cboVarName.FormattingEnabled = true;
            this.cboVarName.Location = new Point(9, 86);
            this.cboVarName.Name = "cboVarName";
            this.cboVarName.Size = new Size(315, 24);
            this.cboVarName.TabIndex = 20;
            this.cboVarName.DropDown += new EventHandler(this.cboVarName_DropDown);
            this.cboVarName.SelectedIndexChanged += new EventHandler(this.cboVarName_SelectedIndexChanged);
            this.cboVarName.TextChanged += new EventHandler(this.cboVarName_TextChanged);
            this.cboVarName.KeyDown += new KeyEventHandler(this.cboVarName_KeyDown);
            // 
            // cboVault
            // 
            this.cboVault.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboVault.Font = new Font("Arial", 9.75F);
            this.cboVault.FormattingEnabled = true;
            this.cboVault.Location = new Point(9, 40);
            this.cboVault.Name = "cboVault";
            this.cboVault.Size = new Size(315, 24);
            this.cboVault.TabIndex = 19;
            this.cboVault.DropDown += new EventHandler(this.cboVault_DropDown);
            this.cboVault.SelectedIndexChanged += new EventHandler(this.cboVault_SelectedIndexChanged);
            // 
            // btnAddBlock
            // 
            this.btnAddBlock.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAddBlock.Location = new Point(9, 299);
            this.btnAddBlock.Name = "btnAddBlock";
            this.btnAddBlock.Size = new Size(20, 20);
            this.btnAddBlock.TabIndex = 5;
            this.btnAddBlock.Text = "+";
            this.btnAddBlock.UseVisualStyleBackColor = true;
            this.btnAddBlock.Click += new EventHandler(this.btnAddBlock_Click);
            // 
            // cboVersionsfrei
            // 
            this.cboVersionsfrei.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboVersionsfrei.FormattingEnabled = true;
            this.cboVersionsfrei.Items.AddRange(new object[] {
            "Datei",
            "Unterbaugruppe BEL"});
            this.cboVersionsfrei.Location = new Point(456, 79);
            this.cboVersionsfrei.Name = "cboVersionsfrei";
            this.cboVersionsfrei.Size = new Size(224, 24);
            this.cboVersionsfrei.TabIndex = 24;
            this.cboVersionsfrei.Visible = false;
            // 
            // chkEindeutig
            // 
            this.chkEindeutig.AutoSize = true;
            this.chkEindeutig.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkEindeutig.Location = new Point(348, 137);
            this.chkEindeutig.Name = "chkEindeutig";
            this.chkEindeutig.Size = new Size(135, 20);
            this.chkEindeutig.TabIndex = 26;
            this.chkEindeutig.Text = "Eindeutiger Wert";
            this.chkEindeutig.UseVisualStyleBackColor = true;
            this.chkEindeutig.CheckedChanged += new EventHandler(this.chkEindeutig_CheckedChanged);
            // 
            // chkPflichtwert
            // 
            this.chkPflichtwert.AutoSize = true;
            this.chkPflichtwert.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkPflichtwert.Location = new Point(348, 110);
            this.chkPflichtwert.Name = "chkPflichtwert";
            this.chkPflichtwert.Size = new Size(97, 20);
            this.chkPflichtwert.TabIndex = 25;
            this.chkPflichtwert.Text = "Pflichtwert";
            this.chkPflichtwert.UseVisualStyleBackColor = true;
            this.chkPflichtwert.CheckedChanged += new EventHandler(this.chkPflichtwert_CheckedChanged);
            // 
            // chkVersionsfrei
            // 
            this.chkVersionsfrei.AutoSize = true;
            this.chkVersionsfrei.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkVersionsfrei.Location = new Point(348, 83);
            this.chkVersionsfrei.Name = "chkVersionsfrei";
            this.chkVersionsfrei.Size = new Size(101, 20);
            this.chkVersionsfrei.TabIndex = 22;
            this.chkVersionsfrei.Text = "Versionsfrei";
            this.chkVersionsfrei.UseVisualStyleBackColor = true;
            this.chkVersionsfrei.CheckedChanged += new EventHandler(this.chkVersionsfrei_CheckedChanged);
            // 
            // cboErweiterungPRPSHEET
            // 
            this.cboErweiterungPRPSHEET.Enabled = false;
            this.cboErweiterungPRPSHEET.FormattingEnabled = true;
            this.cboErweiterungPRPSHEET.Location = new Point(348, 269);
            this.cboErweiterungPRPSHEET.Name = "cboErweiterungPRPSHEET";
            this.cboErweiterungPRPSHEET.Size = new Size(332, 24);
            this.cboErweiterungPRPSHEET.Sorted = true;
            this.cboErweiterungPRPSHEET.TabIndex = 4;
            this.cboErweiterungPRPSHEET.DropDown += new EventHandler(this.cboErweiterungPRPSHEET_DropDown);
            this.cboErweiterungPRPSHEET.TextChanged += new EventHandler(this.cboErweiterungPRPSHEET_TextChanged);
            // 
            // txtAttributPRPSHEET
            // 
            this.txtAttributPRPSHEET.Enabled = false;
            this.txtAttributPRPSHEET.Location = new Point(166, 270);
            this.txtAttributPRPSHEET.Name = "txtAttributPRPSHEET";
            this.txtAttributPRPSHEET.Size = new Size(158, 23);
            this.txtAttributPRPSHEET.TabIndex = 3;
            this.txtAttributPRPSHEET.TextChanged += new EventHandler(this.txtAttributPRPSHEET_TextChanged);
            // 
            // lblErweiterung
            // 
            this.lblErweiterung.AutoSize = true;
            this.lblErweiterung.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblErweiterung.Location = new Point(351, 226);
            this.lblErweiterung.Name = "lblErweiterung";
            this.lblErweiterung.Size = new Size(85, 16);
            this.lblErweiterung.TabIndex = 126;
            this.lblErweiterung.Text = "Erweiterung";
            // 
            // cboErweiterungCustomProperty
            // 
            this.cboErweiterungCustomProperty.Enabled = false;
            this.cboErweiterungCustomProperty.FormattingEnabled = true;
            this.cboErweiterungCustomProperty.Location = new Point(348, 242);
            this.cboErweiterungCustomProperty.Name = "cboErweiterungCustomProperty";
            this.cboErweiterungCustomProperty.Size = new Size(332, 24);
            this.cboErweiterungCustomProperty.Sorted = true;
            this.cboErweiterungCustomProperty.TabIndex = 1;
            this.cboErweiterungCustomProperty.DropDown += new EventHandler(this.cboErweiterungCustomProperty_DropDown);
            this.cboErweiterungCustomProperty.SelectedIndexChanged += new EventHandler(this.cboErweiterungCustomProperty_SelectedIndexChanged);
            this.cboErweiterungCustomProperty.TextChanged += new EventHandler(this.cboErweiterungCustomProperty_TextChanged);
            // 
            // lblAttribut
            // 
            this.lblAttribut.AutoSize = true;
            this.lblAttribut.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblAttribut.Location = new Point(166, 227);
            this.lblAttribut.Name = "lblAttribut";
            this.lblAttribut.Size = new Size(58, 16);
            this.lblAttribut.TabIndex = 125;
            this.lblAttribut.Text = "Attribut";
            // 
            // lblBlock
            // 
            this.lblBlock.AutoSize = true;
            this.lblBlock.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblBlock.Location = new Point(6, 227);
            this.lblBlock.Name = "lblBlock";
            this.lblBlock.Size = new Size(41, 16);
            this.lblBlock.TabIndex = 124;
            this.lblBlock.Text = "Block";
            // 
            // txtAttributCustomProperty
            // 
            this.txtAttributCustomProperty.Enabled = false;
            this.txtAttributCustomProperty.Location = new Point(166, 243);
            this.txtAttributCustomProperty.Name = "txtAttributCustomProperty";
            this.txtAttributCustomProperty.Size = new Size(158, 23);
            this.txtAttributCustomProperty.TabIndex = 0;
            this.txtAttributCustomProperty.TextChanged += new EventHandler(this.txtAttributCustomProperty_TextChanged);
            // 
            // lblTyp
            // 
            this.lblTyp.AutoSize = true;
            this.lblTyp.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTyp.Location = new Point(9, 118);
            this.lblTyp.Name = "lblTyp";
            this.lblTyp.Size = new Size(88, 16);
            this.lblTyp.TabIndex = 120;
            this.lblTyp.Text = "Variablentyp:";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new Point(9, 67);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(101, 16);
            this.lblName.TabIndex = 120;
            this.lblName.Text = "Variablenname:";
            // 
            // cboTyp
            // 
            this.cboTyp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTyp.FormattingEnabled = true;
            this.cboTyp.Items.AddRange(new object[] {
            "Text",
            "Datum",
            "Zahl",
            "Ja Nein",
            "Liste"});
            this.cboTyp.Location = new Point(9, 134);
            this.cboTyp.Name = "cboTyp";
            this.cboTyp.Size = new Size(315, 24);
            this.cboTyp.TabIndex = 21;
            this.cboTyp.SelectedIndexChanged += new EventHandler(this.cboTyp_SelectedIndexChanged);
            // 
            // Variablen_erstellen
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.grpVariable);
            this.Name = "Variablen_erstellen";
            this.Size = new Size(752, 486);
            this.Load += new EventHandler(this.Variablen_erstellen_Load);
            this.grpVariable.ResumeLayout(false);
            this.grpVariable.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
