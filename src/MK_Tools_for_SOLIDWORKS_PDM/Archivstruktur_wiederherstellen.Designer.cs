namespace MK_Tools_for_SOLIDWORKS_PDM
{
    partial class Archivstruktur_wiederherstellen
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            lblArchiveFolder = new System.Windows.Forms.Label();
            chkArchiveFolder = new System.Windows.Forms.CheckBox();
            lblRegistryUpdateArchive = new System.Windows.Forms.Label();
            chkRegistryUpdateArchive = new System.Windows.Forms.CheckBox();
            lblRegClient = new System.Windows.Forms.Label();
            chkRegClient = new System.Windows.Forms.CheckBox();
            chkCVS = new System.Windows.Forms.CheckBox();
            lblUpdateVaultView = new System.Windows.Forms.Label();
            chkUpdateDatabase = new System.Windows.Forms.CheckBox();
            chkUpdateVaultView = new System.Windows.Forms.CheckBox();
            lblCVS = new System.Windows.Forms.Label();
            lblUpdateDatabase = new System.Windows.Forms.Label();
            tabControl1 = new System.Windows.Forms.TabControl();
            tpVaultProperties = new System.Windows.Forms.TabPage();
            btnStart = new System.Windows.Forms.Button();
            grpVaultInfo = new System.Windows.Forms.GroupBox();
            txtArchiveRootPath = new System.Windows.Forms.TextBox();
            lblTresorname = new System.Windows.Forms.Label();
            lblDatabase = new System.Windows.Forms.Label();
            txtTresorname = new System.Windows.Forms.TextBox();
            cboArchiveRootPathDB = new System.Windows.Forms.ComboBox();
            cboDatabase = new System.Windows.Forms.ComboBox();
            lblArchiveRootPathDB = new System.Windows.Forms.Label();
            cboArchiveServer = new System.Windows.Forms.ComboBox();
            btnLocalView = new System.Windows.Forms.Button();
            txtLocalView = new System.Windows.Forms.TextBox();
            lblLocalView = new System.Windows.Forms.Label();
            lblArchiveServer = new System.Windows.Forms.Label();
            txtPort = new System.Windows.Forms.TextBox();
            lblPort = new System.Windows.Forms.Label();
            lblArchivePath = new System.Windows.Forms.Label();
            tpChangeVaultID = new System.Windows.Forms.TabPage();
            grpnewvault = new System.Windows.Forms.GroupBox();
            lblnewvault = new System.Windows.Forms.Label();
            cbonewvault = new System.Windows.Forms.ComboBox();
            txtnewtimestamp = new System.Windows.Forms.TextBox();
            lblnewtimestamp = new System.Windows.Forms.Label();
            lblnewvaultid = new System.Windows.Forms.Label();
            txtneworderdata = new System.Windows.Forms.TextBox();
            txtnewvaultid = new System.Windows.Forms.TextBox();
            lblneworderdata = new System.Windows.Forms.Label();
            grpCurrentVault = new System.Windows.Forms.GroupBox();
            lblcurrentvault = new System.Windows.Forms.Label();
            txtcurrentvault = new System.Windows.Forms.TextBox();
            txtcurrenttimestamp = new System.Windows.Forms.TextBox();
            lblcurrenttimestamp = new System.Windows.Forms.Label();
            lblcurrentvaultid = new System.Windows.Forms.Label();
            txtcurrentorderdata = new System.Windows.Forms.TextBox();
            txtcurrentvaultid = new System.Windows.Forms.TextBox();
            lblcurrentorderdata = new System.Windows.Forms.Label();
            tabControl1.SuspendLayout();
            tpVaultProperties.SuspendLayout();
            grpVaultInfo.SuspendLayout();
            tpChangeVaultID.SuspendLayout();
            grpnewvault.SuspendLayout();
            grpCurrentVault.SuspendLayout();
            SuspendLayout();
            // 
            // lblArchiveFolder
            // 
            lblArchiveFolder.AutoSize = true;
            lblArchiveFolder.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblArchiveFolder.Location = new System.Drawing.Point(59, 160);
            lblArchiveFolder.Name = "lblArchiveFolder";
            lblArchiveFolder.Size = new System.Drawing.Size(278, 16);
            lblArchiveFolder.TabIndex = 150;
            lblArchiveFolder.Text = "Archivstruktur (Archivordner) wiederherstellen";
            // 
            // chkArchiveFolder
            // 
            chkArchiveFolder.Appearance = System.Windows.Forms.Appearance.Button;
            chkArchiveFolder.BackColor = System.Drawing.Color.Transparent;
            chkArchiveFolder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            chkArchiveFolder.FlatAppearance.BorderColor = System.Drawing.Color.White;
            chkArchiveFolder.FlatAppearance.BorderSize = 0;
            chkArchiveFolder.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            chkArchiveFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chkArchiveFolder.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            chkArchiveFolder.Location = new System.Drawing.Point(22, 157);
            chkArchiveFolder.Name = "chkArchiveFolder";
            chkArchiveFolder.Size = new System.Drawing.Size(34, 23);
            chkArchiveFolder.TabIndex = 5;
            chkArchiveFolder.Text = "chkArchiveFolder";
            chkArchiveFolder.UseVisualStyleBackColor = false;
            chkArchiveFolder.CheckedChanged += chkArchiveFolder_CheckedChanged;
            // 
            // lblRegistryUpdateArchive
            // 
            lblRegistryUpdateArchive.AutoSize = true;
            lblRegistryUpdateArchive.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblRegistryUpdateArchive.Location = new System.Drawing.Point(59, 131);
            lblRegistryUpdateArchive.Name = "lblRegistryUpdateArchive";
            lblRegistryUpdateArchive.Size = new System.Drawing.Size(241, 16);
            lblRegistryUpdateArchive.TabIndex = 148;
            lblRegistryUpdateArchive.Text = "Archiv-Registryordner aufsetzen / anpassen";
            // 
            // chkRegistryUpdateArchive
            // 
            chkRegistryUpdateArchive.Appearance = System.Windows.Forms.Appearance.Button;
            chkRegistryUpdateArchive.BackColor = System.Drawing.Color.Transparent;
            chkRegistryUpdateArchive.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            chkRegistryUpdateArchive.FlatAppearance.BorderColor = System.Drawing.Color.White;
            chkRegistryUpdateArchive.FlatAppearance.BorderSize = 0;
            chkRegistryUpdateArchive.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            chkRegistryUpdateArchive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chkRegistryUpdateArchive.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            chkRegistryUpdateArchive.Location = new System.Drawing.Point(22, 128);
            chkRegistryUpdateArchive.Name = "chkRegistryUpdateArchive";
            chkRegistryUpdateArchive.Size = new System.Drawing.Size(34, 23);
            chkRegistryUpdateArchive.TabIndex = 4;
            chkRegistryUpdateArchive.Text = "chkRegistryUpdateArchive";
            chkRegistryUpdateArchive.UseVisualStyleBackColor = false;
            chkRegistryUpdateArchive.CheckedChanged += chkRegistryUpdateArchive_CheckedChanged;
            // 
            // lblRegClient
            // 
            lblRegClient.AutoSize = true;
            lblRegClient.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblRegClient.Location = new System.Drawing.Point(59, 44);
            lblRegClient.Name = "lblRegClient";
            lblRegClient.Size = new System.Drawing.Size(234, 16);
            lblRegClient.TabIndex = 146;
            lblRegClient.Text = "Registryeinträge auf den Client aufsetzen";
            // 
            // chkRegClient
            // 
            chkRegClient.Appearance = System.Windows.Forms.Appearance.Button;
            chkRegClient.BackColor = System.Drawing.Color.Transparent;
            chkRegClient.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            chkRegClient.FlatAppearance.BorderColor = System.Drawing.Color.White;
            chkRegClient.FlatAppearance.BorderSize = 0;
            chkRegClient.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            chkRegClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chkRegClient.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            chkRegClient.Location = new System.Drawing.Point(22, 41);
            chkRegClient.Name = "chkRegClient";
            chkRegClient.Size = new System.Drawing.Size(34, 23);
            chkRegClient.TabIndex = 1;
            chkRegClient.Text = "chkRegClient";
            chkRegClient.UseVisualStyleBackColor = false;
            chkRegClient.CheckedChanged += chkRegClient_CheckedChanged;
            // 
            // chkCVS
            // 
            chkCVS.Appearance = System.Windows.Forms.Appearance.Button;
            chkCVS.BackColor = System.Drawing.Color.Transparent;
            chkCVS.FlatAppearance.BorderColor = System.Drawing.Color.White;
            chkCVS.FlatAppearance.BorderSize = 0;
            chkCVS.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            chkCVS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chkCVS.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            chkCVS.Location = new System.Drawing.Point(22, 12);
            chkCVS.Name = "chkCVS";
            chkCVS.Size = new System.Drawing.Size(34, 23);
            chkCVS.TabIndex = 0;
            chkCVS.Text = "chkCVS";
            chkCVS.UseVisualStyleBackColor = false;
            chkCVS.CheckedChanged += chkCVS_CheckedChanged;
            // 
            // lblUpdateVaultView
            // 
            lblUpdateVaultView.AutoSize = true;
            lblUpdateVaultView.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblUpdateVaultView.Location = new System.Drawing.Point(59, 102);
            lblUpdateVaultView.Name = "lblUpdateVaultView";
            lblUpdateVaultView.Size = new System.Drawing.Size(319, 16);
            lblUpdateVaultView.TabIndex = 144;
            lblUpdateVaultView.Text = "VaultView im aktuellen Ordner auf der Festplatte erstellen";
            // 
            // chkUpdateDatabase
            // 
            chkUpdateDatabase.Appearance = System.Windows.Forms.Appearance.Button;
            chkUpdateDatabase.BackColor = System.Drawing.Color.Transparent;
            chkUpdateDatabase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            chkUpdateDatabase.FlatAppearance.BorderColor = System.Drawing.Color.White;
            chkUpdateDatabase.FlatAppearance.BorderSize = 0;
            chkUpdateDatabase.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            chkUpdateDatabase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chkUpdateDatabase.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            chkUpdateDatabase.Location = new System.Drawing.Point(22, 70);
            chkUpdateDatabase.Name = "chkUpdateDatabase";
            chkUpdateDatabase.Size = new System.Drawing.Size(34, 23);
            chkUpdateDatabase.TabIndex = 2;
            chkUpdateDatabase.Text = "chkUpdateDatabase";
            chkUpdateDatabase.UseVisualStyleBackColor = false;
            chkUpdateDatabase.CheckedChanged += chkUpdateDatabase_CheckedChanged;
            // 
            // chkUpdateVaultView
            // 
            chkUpdateVaultView.Appearance = System.Windows.Forms.Appearance.Button;
            chkUpdateVaultView.BackColor = System.Drawing.Color.Transparent;
            chkUpdateVaultView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            chkUpdateVaultView.FlatAppearance.BorderColor = System.Drawing.Color.White;
            chkUpdateVaultView.FlatAppearance.BorderSize = 0;
            chkUpdateVaultView.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            chkUpdateVaultView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chkUpdateVaultView.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            chkUpdateVaultView.Location = new System.Drawing.Point(22, 99);
            chkUpdateVaultView.Name = "chkUpdateVaultView";
            chkUpdateVaultView.Size = new System.Drawing.Size(34, 23);
            chkUpdateVaultView.TabIndex = 3;
            chkUpdateVaultView.Text = "chkUpdateVaultView";
            chkUpdateVaultView.UseVisualStyleBackColor = false;
            chkUpdateVaultView.CheckedChanged += chkUpdateVaultView_CheckedChanged;
            // 
            // lblCVS
            // 
            lblCVS.AutoSize = true;
            lblCVS.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblCVS.Location = new System.Drawing.Point(59, 15);
            lblCVS.Name = "lblCVS";
            lblCVS.Size = new System.Drawing.Size(134, 16);
            lblCVS.TabIndex = 141;
            lblCVS.Text = "CVS-Netzwerkansicht";
            // 
            // lblUpdateDatabase
            // 
            lblUpdateDatabase.AutoSize = true;
            lblUpdateDatabase.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblUpdateDatabase.Location = new System.Drawing.Point(59, 73);
            lblUpdateDatabase.Name = "lblUpdateDatabase";
            lblUpdateDatabase.Size = new System.Drawing.Size(216, 16);
            lblUpdateDatabase.TabIndex = 142;
            lblUpdateDatabase.Text = "Pfad in der Datenbank aktualisieren";
            // 
            // tabControl1
            // 
            tabControl1.AllowDrop = true;
            tabControl1.Controls.Add(tpVaultProperties);
            tabControl1.Controls.Add(tpChangeVaultID);
            tabControl1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tabControl1.Location = new System.Drawing.Point(22, 198);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(709, 275);
            tabControl1.TabIndex = 6;
            // 
            // tpVaultProperties
            // 
            tpVaultProperties.Controls.Add(btnStart);
            tpVaultProperties.Controls.Add(grpVaultInfo);
            tpVaultProperties.Location = new System.Drawing.Point(4, 22);
            tpVaultProperties.Name = "tpVaultProperties";
            tpVaultProperties.Size = new System.Drawing.Size(701, 249);
            tpVaultProperties.TabIndex = 2;
            tpVaultProperties.Text = "Tresor-Einstellungen";
            tpVaultProperties.UseVisualStyleBackColor = true;
            // 
            // btnStart
            // 
            btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnStart.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            btnStart.Location = new System.Drawing.Point(9, 204);
            btnStart.Name = "btnStart";
            btnStart.Size = new System.Drawing.Size(132, 32);
            btnStart.TabIndex = 0;
            btnStart.Text = "Ausführen";
            btnStart.UseVisualStyleBackColor = true;
            btnStart.Click += btnStart_Click;
            // 
            // grpVaultInfo
            // 
            grpVaultInfo.Controls.Add(txtArchiveRootPath);
            grpVaultInfo.Controls.Add(lblTresorname);
            grpVaultInfo.Controls.Add(lblDatabase);
            grpVaultInfo.Controls.Add(txtTresorname);
            grpVaultInfo.Controls.Add(cboArchiveRootPathDB);
            grpVaultInfo.Controls.Add(cboDatabase);
            grpVaultInfo.Controls.Add(lblArchiveRootPathDB);
            grpVaultInfo.Controls.Add(cboArchiveServer);
            grpVaultInfo.Controls.Add(btnLocalView);
            grpVaultInfo.Controls.Add(txtLocalView);
            grpVaultInfo.Controls.Add(lblLocalView);
            grpVaultInfo.Controls.Add(lblArchiveServer);
            grpVaultInfo.Controls.Add(txtPort);
            grpVaultInfo.Controls.Add(lblPort);
            grpVaultInfo.Controls.Add(lblArchivePath);
            grpVaultInfo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            grpVaultInfo.Location = new System.Drawing.Point(3, 3);
            grpVaultInfo.Name = "grpVaultInfo";
            grpVaultInfo.Size = new System.Drawing.Size(695, 177);
            grpVaultInfo.TabIndex = 128;
            grpVaultInfo.TabStop = false;
            grpVaultInfo.Text = "Allgemeine Einstellungen";
            // 
            // txtArchiveRootPath
            // 
            txtArchiveRootPath.Enabled = false;
            txtArchiveRootPath.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            txtArchiveRootPath.Location = new System.Drawing.Point(6, 137);
            txtArchiveRootPath.Name = "txtArchiveRootPath";
            txtArchiveRootPath.Size = new System.Drawing.Size(307, 23);
            txtArchiveRootPath.TabIndex = 2;
            // 
            // lblTresorname
            // 
            lblTresorname.AutoSize = true;
            lblTresorname.BackColor = System.Drawing.SystemColors.Window;
            lblTresorname.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblTresorname.Location = new System.Drawing.Point(338, 20);
            lblTresorname.Name = "lblTresorname";
            lblTresorname.Size = new System.Drawing.Size(83, 16);
            lblTresorname.TabIndex = 152;
            lblTresorname.Text = "Tresorname*";
            // 
            // lblDatabase
            // 
            lblDatabase.AutoSize = true;
            lblDatabase.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblDatabase.Location = new System.Drawing.Point(6, 20);
            lblDatabase.Name = "lblDatabase";
            lblDatabase.Size = new System.Drawing.Size(77, 16);
            lblDatabase.TabIndex = 153;
            lblDatabase.Text = "Datenbank*";
            // 
            // txtTresorname
            // 
            txtTresorname.Enabled = false;
            txtTresorname.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            txtTresorname.Location = new System.Drawing.Point(338, 39);
            txtTresorname.Name = "txtTresorname";
            txtTresorname.Size = new System.Drawing.Size(195, 23);
            txtTresorname.TabIndex = 3;
            txtTresorname.TextChanged += txtTresorname_TextChanged;
            // 
            // cboArchiveRootPathDB
            // 
            cboArchiveRootPathDB.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            cboArchiveRootPathDB.FormattingEnabled = true;
            cboArchiveRootPathDB.Location = new System.Drawing.Point(338, 88);
            cboArchiveRootPathDB.Name = "cboArchiveRootPathDB";
            cboArchiveRootPathDB.Size = new System.Drawing.Size(341, 24);
            cboArchiveRootPathDB.TabIndex = 5;
            cboArchiveRootPathDB.SelectedIndexChanged += cboArchiveRootPathDB_SelectedIndexChanged;
            cboArchiveRootPathDB.TextChanged += cboArchiveRootPathDB_TextChanged;
            // 
            // cboDatabase
            // 
            cboDatabase.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            cboDatabase.ForeColor = System.Drawing.SystemColors.MenuText;
            cboDatabase.FormattingEnabled = true;
            cboDatabase.Location = new System.Drawing.Point(6, 39);
            cboDatabase.Name = "cboDatabase";
            cboDatabase.Size = new System.Drawing.Size(307, 24);
            cboDatabase.TabIndex = 0;
            cboDatabase.DropDown += cboDatabase_DropDown;
            cboDatabase.SelectedIndexChanged += cboDatabase_SelectedIndexChanged;
            cboDatabase.TextChanged += cboDatabase_TextChanged;
            // 
            // lblArchiveRootPathDB
            // 
            lblArchiveRootPathDB.AutoSize = true;
            lblArchiveRootPathDB.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblArchiveRootPathDB.Location = new System.Drawing.Point(338, 69);
            lblArchiveRootPathDB.Name = "lblArchiveRootPathDB";
            lblArchiveRootPathDB.Size = new System.Drawing.Size(204, 16);
            lblArchiveRootPathDB.TabIndex = 136;
            lblArchiveRootPathDB.Text = "Archivserverpfad für Vaulterkennung*";
            // 
            // cboArchiveServer
            // 
            cboArchiveServer.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            cboArchiveServer.FormattingEnabled = true;
            cboArchiveServer.Location = new System.Drawing.Point(6, 88);
            cboArchiveServer.Name = "cboArchiveServer";
            cboArchiveServer.Size = new System.Drawing.Size(307, 24);
            cboArchiveServer.TabIndex = 1;
            cboArchiveServer.SelectedIndexChanged += cboArchiveServer_SelectedIndexChanged;
            cboArchiveServer.TextChanged += cboArchiveServer_TextChanged;
            // 
            // btnLocalView
            // 
            btnLocalView.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            btnLocalView.Location = new System.Drawing.Point(644, 137);
            btnLocalView.Name = "btnLocalView";
            btnLocalView.Size = new System.Drawing.Size(35, 23);
            btnLocalView.TabIndex = 7;
            btnLocalView.Text = "...";
            btnLocalView.UseVisualStyleBackColor = true;
            btnLocalView.Click += btnLocalView_Click;
            // 
            // txtLocalView
            // 
            txtLocalView.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            txtLocalView.Location = new System.Drawing.Point(338, 137);
            txtLocalView.Name = "txtLocalView";
            txtLocalView.Size = new System.Drawing.Size(299, 23);
            txtLocalView.TabIndex = 6;
            txtLocalView.TextChanged += txtLocalView_TextChanged;
            // 
            // lblLocalView
            // 
            lblLocalView.AutoSize = true;
            lblLocalView.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblLocalView.Location = new System.Drawing.Point(338, 118);
            lblLocalView.Name = "lblLocalView";
            lblLocalView.Size = new System.Drawing.Size(340, 16);
            lblLocalView.TabIndex = 119;
            lblLocalView.Text = "Lokaler Pfad für CVS-Netzwerkansicht und VaultView*";
            // 
            // lblArchiveServer
            // 
            lblArchiveServer.AutoSize = true;
            lblArchiveServer.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblArchiveServer.Location = new System.Drawing.Point(6, 69);
            lblArchiveServer.Name = "lblArchiveServer";
            lblArchiveServer.Size = new System.Drawing.Size(137, 16);
            lblArchiveServer.TabIndex = 117;
            lblArchiveServer.Text = "Archiv-Servername*";
            // 
            // txtPort
            // 
            txtPort.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            txtPort.Location = new System.Drawing.Point(550, 40);
            txtPort.Name = "txtPort";
            txtPort.Size = new System.Drawing.Size(128, 23);
            txtPort.TabIndex = 4;
            txtPort.TextChanged += txtPort_TextChanged;
            // 
            // lblPort
            // 
            lblPort.AutoSize = true;
            lblPort.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblPort.Location = new System.Drawing.Point(550, 21);
            lblPort.Name = "lblPort";
            lblPort.Size = new System.Drawing.Size(128, 16);
            lblPort.TabIndex = 111;
            lblPort.Text = "Port des Archivservers*";
            // 
            // lblArchivePath
            // 
            lblArchivePath.AutoSize = true;
            lblArchivePath.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblArchivePath.Location = new System.Drawing.Point(6, 118);
            lblArchivePath.Name = "lblArchivePath";
            lblArchivePath.Size = new System.Drawing.Size(117, 16);
            lblArchivePath.TabIndex = 115;
            lblArchivePath.Text = "Archiv-Rootpfad*";
            // 
            // tpChangeVaultID
            // 
            tpChangeVaultID.Controls.Add(grpnewvault);
            tpChangeVaultID.Controls.Add(grpCurrentVault);
            tpChangeVaultID.Location = new System.Drawing.Point(4, 22);
            tpChangeVaultID.Name = "tpChangeVaultID";
            tpChangeVaultID.Padding = new System.Windows.Forms.Padding(3);
            tpChangeVaultID.Size = new System.Drawing.Size(701, 249);
            tpChangeVaultID.TabIndex = 3;
            tpChangeVaultID.Text = "Tresor-VaultID ändern";
            tpChangeVaultID.UseVisualStyleBackColor = true;
            // 
            // grpnewvault
            // 
            grpnewvault.Controls.Add(lblnewvault);
            grpnewvault.Controls.Add(cbonewvault);
            grpnewvault.Controls.Add(txtnewtimestamp);
            grpnewvault.Controls.Add(lblnewtimestamp);
            grpnewvault.Controls.Add(lblnewvaultid);
            grpnewvault.Controls.Add(txtneworderdata);
            grpnewvault.Controls.Add(txtnewvaultid);
            grpnewvault.Controls.Add(lblneworderdata);
            grpnewvault.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            grpnewvault.Location = new System.Drawing.Point(354, 6);
            grpnewvault.Name = "grpnewvault";
            grpnewvault.Size = new System.Drawing.Size(328, 228);
            grpnewvault.TabIndex = 117;
            grpnewvault.TabStop = false;
            grpnewvault.Text = "Nach Änderung";
            // 
            // lblnewvault
            // 
            lblnewvault.AutoSize = true;
            lblnewvault.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblnewvault.Location = new System.Drawing.Point(9, 30);
            lblnewvault.Name = "lblnewvault";
            lblnewvault.Size = new System.Drawing.Size(48, 16);
            lblnewvault.TabIndex = 118;
            lblnewvault.Text = "Tresor";
            // 
            // cbonewvault
            // 
            cbonewvault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbonewvault.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            cbonewvault.FormattingEnabled = true;
            cbonewvault.Location = new System.Drawing.Point(9, 49);
            cbonewvault.Name = "cbonewvault";
            cbonewvault.Size = new System.Drawing.Size(307, 24);
            cbonewvault.TabIndex = 117;
            cbonewvault.DropDown += cbonewvault_DropDown;
            cbonewvault.SelectedIndexChanged += cbonewvault_SelectedIndexChanged;
            // 
            // txtnewtimestamp
            // 
            txtnewtimestamp.Enabled = false;
            txtnewtimestamp.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            txtnewtimestamp.Location = new System.Drawing.Point(6, 199);
            txtnewtimestamp.Name = "txtnewtimestamp";
            txtnewtimestamp.Size = new System.Drawing.Size(310, 23);
            txtnewtimestamp.TabIndex = 116;
            // 
            // lblnewtimestamp
            // 
            lblnewtimestamp.AutoSize = true;
            lblnewtimestamp.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblnewtimestamp.Location = new System.Drawing.Point(6, 180);
            lblnewtimestamp.Name = "lblnewtimestamp";
            lblnewtimestamp.Size = new System.Drawing.Size(80, 16);
            lblnewtimestamp.TabIndex = 115;
            lblnewtimestamp.Text = "Letzte Änderung";
            // 
            // lblnewvaultid
            // 
            lblnewvaultid.AutoSize = true;
            lblnewvaultid.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblnewvaultid.Location = new System.Drawing.Point(6, 87);
            lblnewvaultid.Name = "lblnewvaultid";
            lblnewvaultid.Size = new System.Drawing.Size(59, 16);
            lblnewvaultid.TabIndex = 111;
            lblnewvaultid.Text = "TresorID";
            // 
            // txtneworderdata
            // 
            txtneworderdata.Enabled = false;
            txtneworderdata.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            txtneworderdata.Location = new System.Drawing.Point(6, 151);
            txtneworderdata.Name = "txtneworderdata";
            txtneworderdata.Size = new System.Drawing.Size(310, 23);
            txtneworderdata.TabIndex = 114;
            // 
            // txtnewvaultid
            // 
            txtnewvaultid.Enabled = false;
            txtnewvaultid.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            txtnewvaultid.Location = new System.Drawing.Point(6, 106);
            txtnewvaultid.Name = "txtnewvaultid";
            txtnewvaultid.Size = new System.Drawing.Size(310, 23);
            txtnewvaultid.TabIndex = 112;
            // 
            // lblneworderdata
            // 
            lblneworderdata.AutoSize = true;
            lblneworderdata.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblneworderdata.Location = new System.Drawing.Point(6, 132);
            lblneworderdata.Name = "lblneworderdata";
            lblneworderdata.Size = new System.Drawing.Size(74, 16);
            lblneworderdata.TabIndex = 113;
            lblneworderdata.Text = "Auftragsdaten";
            // 
            // grpCurrentVault
            // 
            grpCurrentVault.Controls.Add(lblcurrentvault);
            grpCurrentVault.Controls.Add(txtcurrentvault);
            grpCurrentVault.Controls.Add(txtcurrenttimestamp);
            grpCurrentVault.Controls.Add(lblcurrenttimestamp);
            grpCurrentVault.Controls.Add(lblcurrentvaultid);
            grpCurrentVault.Controls.Add(txtcurrentorderdata);
            grpCurrentVault.Controls.Add(txtcurrentvaultid);
            grpCurrentVault.Controls.Add(lblcurrentorderdata);
            grpCurrentVault.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            grpCurrentVault.Location = new System.Drawing.Point(6, 6);
            grpCurrentVault.Name = "grpCurrentVault";
            grpCurrentVault.Size = new System.Drawing.Size(328, 228);
            grpCurrentVault.TabIndex = 115;
            grpCurrentVault.TabStop = false;
            grpCurrentVault.Text = "Aktueller Tresor";
            // 
            // lblcurrentvault
            // 
            lblcurrentvault.AutoSize = true;
            lblcurrentvault.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblcurrentvault.Location = new System.Drawing.Point(3, 30);
            lblcurrentvault.Name = "lblcurrentvault";
            lblcurrentvault.Size = new System.Drawing.Size(48, 16);
            lblcurrentvault.TabIndex = 117;
            lblcurrentvault.Text = "Tresor";
            // 
            // txtcurrentvault
            // 
            txtcurrentvault.Enabled = false;
            txtcurrentvault.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            txtcurrentvault.Location = new System.Drawing.Point(3, 49);
            txtcurrentvault.Name = "txtcurrentvault";
            txtcurrentvault.Size = new System.Drawing.Size(310, 23);
            txtcurrentvault.TabIndex = 118;
            // 
            // txtcurrenttimestamp
            // 
            txtcurrenttimestamp.Enabled = false;
            txtcurrenttimestamp.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            txtcurrenttimestamp.Location = new System.Drawing.Point(6, 199);
            txtcurrenttimestamp.Name = "txtcurrenttimestamp";
            txtcurrenttimestamp.Size = new System.Drawing.Size(310, 23);
            txtcurrenttimestamp.TabIndex = 116;
            // 
            // lblcurrenttimestamp
            // 
            lblcurrenttimestamp.AutoSize = true;
            lblcurrenttimestamp.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblcurrenttimestamp.Location = new System.Drawing.Point(6, 180);
            lblcurrenttimestamp.Name = "lblcurrenttimestamp";
            lblcurrenttimestamp.Size = new System.Drawing.Size(80, 16);
            lblcurrenttimestamp.TabIndex = 115;
            lblcurrenttimestamp.Text = "Letzte Änderung";
            // 
            // lblcurrentvaultid
            // 
            lblcurrentvaultid.AutoSize = true;
            lblcurrentvaultid.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblcurrentvaultid.Location = new System.Drawing.Point(6, 87);
            lblcurrentvaultid.Name = "lblcurrentvaultid";
            lblcurrentvaultid.Size = new System.Drawing.Size(59, 16);
            lblcurrentvaultid.TabIndex = 111;
            lblcurrentvaultid.Text = "TresorID";
            // 
            // txtcurrentorderdata
            // 
            txtcurrentorderdata.Enabled = false;
            txtcurrentorderdata.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            txtcurrentorderdata.Location = new System.Drawing.Point(6, 151);
            txtcurrentorderdata.Name = "txtcurrentorderdata";
            txtcurrentorderdata.Size = new System.Drawing.Size(310, 23);
            txtcurrentorderdata.TabIndex = 114;
            // 
            // txtcurrentvaultid
            // 
            txtcurrentvaultid.Enabled = false;
            txtcurrentvaultid.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            txtcurrentvaultid.Location = new System.Drawing.Point(6, 106);
            txtcurrentvaultid.Name = "txtcurrentvaultid";
            txtcurrentvaultid.Size = new System.Drawing.Size(310, 23);
            txtcurrentvaultid.TabIndex = 112;
            txtcurrentvaultid.TextChanged += txtcurrentvaultid_TextChanged;
            // 
            // lblcurrentorderdata
            // 
            lblcurrentorderdata.AutoSize = true;
            lblcurrentorderdata.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblcurrentorderdata.Location = new System.Drawing.Point(6, 132);
            lblcurrentorderdata.Name = "lblcurrentorderdata";
            lblcurrentorderdata.Size = new System.Drawing.Size(74, 16);
            lblcurrentorderdata.TabIndex = 113;
            lblcurrentorderdata.Text = "Auftragsdaten";
            // 
            // Archivstruktur_wiederherstellen
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(tabControl1);
            Controls.Add(lblArchiveFolder);
            Controls.Add(chkArchiveFolder);
            Controls.Add(lblRegistryUpdateArchive);
            Controls.Add(chkRegistryUpdateArchive);
            Controls.Add(lblRegClient);
            Controls.Add(chkRegClient);
            Controls.Add(chkCVS);
            Controls.Add(lblUpdateVaultView);
            Controls.Add(chkUpdateDatabase);
            Controls.Add(chkUpdateVaultView);
            Controls.Add(lblCVS);
            Controls.Add(lblUpdateDatabase);
            Name = "Archivstruktur_wiederherstellen";
            Size = new System.Drawing.Size(752, 486);
            Load += Archivstruktur_wiederherstellen_Load;
            tabControl1.ResumeLayout(false);
            tpVaultProperties.ResumeLayout(false);
            grpVaultInfo.ResumeLayout(false);
            grpVaultInfo.PerformLayout();
            tpChangeVaultID.ResumeLayout(false);
            grpnewvault.ResumeLayout(false);
            grpnewvault.PerformLayout();
            grpCurrentVault.ResumeLayout(false);
            grpCurrentVault.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblArchiveFolder;
        private System.Windows.Forms.Label lblRegistryUpdateArchive;
        private System.Windows.Forms.Label lblRegClient;
        private System.Windows.Forms.Label lblUpdateVaultView;
        private System.Windows.Forms.Label lblCVS;
        private System.Windows.Forms.Label lblUpdateDatabase;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpVaultProperties;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.GroupBox grpVaultInfo;
        private System.Windows.Forms.ComboBox cboArchiveRootPathDB;
        internal System.Windows.Forms.Label lblArchiveRootPathDB;
        private System.Windows.Forms.ComboBox cboArchiveServer;
        internal System.Windows.Forms.Button btnLocalView;
        private System.Windows.Forms.TextBox txtLocalView;
        private System.Windows.Forms.Label lblLocalView;
        private System.Windows.Forms.Label lblArchiveServer;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lblPort;
        internal System.Windows.Forms.Label lblArchivePath;
        private System.Windows.Forms.TabPage tpChangeVaultID;
        private System.Windows.Forms.GroupBox grpnewvault;
        private System.Windows.Forms.Label lblnewvault;
        private System.Windows.Forms.ComboBox cbonewvault;
        private System.Windows.Forms.TextBox txtnewtimestamp;
        private System.Windows.Forms.Label lblnewtimestamp;
        private System.Windows.Forms.Label lblnewvaultid;
        private System.Windows.Forms.TextBox txtneworderdata;
        private System.Windows.Forms.TextBox txtnewvaultid;
        private System.Windows.Forms.Label lblneworderdata;
        private System.Windows.Forms.GroupBox grpCurrentVault;
        private System.Windows.Forms.Label lblcurrentvault;
        private System.Windows.Forms.TextBox txtcurrentvault;
        private System.Windows.Forms.TextBox txtcurrenttimestamp;
        private System.Windows.Forms.Label lblcurrenttimestamp;
        private System.Windows.Forms.Label lblcurrentvaultid;
        private System.Windows.Forms.TextBox txtcurrentorderdata;
        private System.Windows.Forms.TextBox txtcurrentvaultid;
        private System.Windows.Forms.Label lblcurrentorderdata;
        private System.Windows.Forms.Label lblTresorname;
        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.TextBox txtTresorname;
        public System.Windows.Forms.ComboBox cboDatabase;
        public System.Windows.Forms.CheckBox chkArchiveFolder;
        public System.Windows.Forms.CheckBox chkRegistryUpdateArchive;
        public System.Windows.Forms.CheckBox chkRegClient;
        public System.Windows.Forms.CheckBox chkCVS;
        public System.Windows.Forms.CheckBox chkUpdateDatabase;
        public System.Windows.Forms.CheckBox chkUpdateVaultView;
        private System.Windows.Forms.TextBox txtArchiveRootPath;
    }
}
