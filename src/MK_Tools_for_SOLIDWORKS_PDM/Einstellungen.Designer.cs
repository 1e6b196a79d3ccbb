using System.Windows.Forms;
using System.Drawing;

namespace MK_Tools_for_SOLIDWORKS_PDM
{
    public partial class Einstellungen 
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
            this.txtSQLPass = new System.Windows.Forms.TextBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.cboServer = new System.Windows.Forms.ComboBox();
            this.lblSQLUser = new System.Windows.Forms.Label();
            this.txtSQLUser = new System.Windows.Forms.TextBox();
            this.lblSQLPass = new System.Windows.Forms.Label();
            this.gbSQLServer = new System.Windows.Forms.GroupBox();
            this.btnConnectionTest = new System.Windows.Forms.Button();
            this.chkPassword = new System.Windows.Forms.CheckBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.gbUpdate = new System.Windows.Forms.GroupBox();
            this.btnReleasenotes = new System.Windows.Forms.Button();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.chkAutoUpdate = new System.Windows.Forms.CheckBox();
            this.lblAutoUpdate = new System.Windows.Forms.Label();
            this.gbSQLServer.SuspendLayout();
            this.gbUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSQLPass
            // 
            this.txtSQLPass.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.txtSQLPass.Location = new System.Drawing.Point(209, 86);
            this.txtSQLPass.Name = "txtSQLPass";
            this.txtSQLPass.PasswordChar = '*';
            this.txtSQLPass.Size = new System.Drawing.Size(176, 23);
            this.txtSQLPass.TabIndex = 109;
            this.txtSQLPass.TextChanged += new System.EventHandler(this.txtSQLPass_TextChanged);
            this.txtSQLPass.Leave += new System.EventHandler(this.txtSQLPass_Leave);
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.lblServer.Location = new System.Drawing.Point(9, 21);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(81, 16);
            this.lblServer.TabIndex = 105;
            this.lblServer.Text = "SQL-Server:";
            // 
            // cboServer
            // 
            this.cboServer.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.cboServer.FormattingEnabled = true;
            this.cboServer.Location = new System.Drawing.Point(9, 40);
            this.cboServer.Name = "cboServer";
            this.cboServer.Size = new System.Drawing.Size(376, 24);
            this.cboServer.TabIndex = 107;
            this.cboServer.TextChanged += new System.EventHandler(this.cboServer_TextChanged);
            // 
            // lblSQLUser
            // 
            this.lblSQLUser.AutoSize = true;
            this.lblSQLUser.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.lblSQLUser.Location = new System.Drawing.Point(9, 67);
            this.lblSQLUser.Name = "lblSQLUser";
            this.lblSQLUser.Size = new System.Drawing.Size(96, 16);
            this.lblSQLUser.TabIndex = 106;
            this.lblSQLUser.Text = "Anmeldename:";
            // 
            // txtSQLUser
            // 
            this.txtSQLUser.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.txtSQLUser.Location = new System.Drawing.Point(9, 86);
            this.txtSQLUser.Name = "txtSQLUser";
            this.txtSQLUser.Size = new System.Drawing.Size(176, 23);
            this.txtSQLUser.TabIndex = 108;
            this.txtSQLUser.TextChanged += new System.EventHandler(this.txtSQLUser_TextChanged);
            // 
            // lblSQLPass
            // 
            this.lblSQLPass.AutoSize = true;
            this.lblSQLPass.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.lblSQLPass.Location = new System.Drawing.Point(209, 67);
            this.lblSQLPass.Name = "lblSQLPass";
            this.lblSQLPass.Size = new System.Drawing.Size(98, 16);
            this.lblSQLPass.TabIndex = 110;
            this.lblSQLPass.Text = "Kennwort:";
            // 
            // gbSQLServer
            // 
            this.gbSQLServer.Controls.Add(this.btnConnectionTest);
            this.gbSQLServer.Controls.Add(this.chkPassword);
            this.gbSQLServer.Controls.Add(this.lblPassword);
            this.gbSQLServer.Controls.Add(this.cboServer);
            this.gbSQLServer.Controls.Add(this.txtSQLPass);
            this.gbSQLServer.Controls.Add(this.lblSQLPass);
            this.gbSQLServer.Controls.Add(this.lblServer);
            this.gbSQLServer.Controls.Add(this.txtSQLUser);
            this.gbSQLServer.Controls.Add(this.lblSQLUser);
            this.gbSQLServer.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSQLServer.Location = new System.Drawing.Point(22, 16);
            this.gbSQLServer.Name = "gbSQLServer";
            this.gbSQLServer.Size = new System.Drawing.Size(398, 155);
            this.gbSQLServer.TabIndex = 111;
            this.gbSQLServer.TabStop = false;
            this.gbSQLServer.Text = "MS SQL-Server";
            // 
            // btnConnectionTest
            // 
            this.btnConnectionTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConnectionTest.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.btnConnectionTest.Location = new System.Drawing.Point(9, 115);
            this.btnConnectionTest.Name = "btnConnectionTest";
            this.btnConnectionTest.Size = new System.Drawing.Size(176, 32);
            this.btnConnectionTest.TabIndex = 118;
            this.btnConnectionTest.Text = "Server testen";
            this.btnConnectionTest.UseVisualStyleBackColor = true;
            this.btnConnectionTest.Click += new System.EventHandler(this.btnConnectionTest_Click);
            // 
            // chkPassword
            // 
            this.chkPassword.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkPassword.BackColor = System.Drawing.Color.Transparent;
            this.chkPassword.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.chkPassword.FlatAppearance.BorderSize = 0;
            this.chkPassword.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.chkPassword.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPassword.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.chkPassword.Location = new System.Drawing.Point(209, 120);
            this.chkPassword.Name = "chkPassword";
            this.chkPassword.Size = new System.Drawing.Size(34, 23);
            this.chkPassword.TabIndex = 151;
            this.chkPassword.Text = "0";
            this.chkPassword.UseVisualStyleBackColor = false;
            this.chkPassword.CheckedChanged += new System.EventHandler(this.chkPassword_CheckedChanged);

            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.lblPassword.Location = new System.Drawing.Point(243, 123);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(135, 16);
            this.lblPassword.TabIndex = 152;
            this.lblPassword.Text = "Kennwort speichern?";
            // 
            // gbUpdate
            // 
            this.gbUpdate.Controls.Add(this.btnReleasenotes);
            this.gbUpdate.Controls.Add(this.lblVersion);
            this.gbUpdate.Controls.Add(this.btnUpdate);
            this.gbUpdate.Controls.Add(this.chkAutoUpdate);
            this.gbUpdate.Controls.Add(this.lblAutoUpdate);
            this.gbUpdate.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.gbUpdate.Location = new System.Drawing.Point(22, 177);
            this.gbUpdate.Name = "gbUpdate";
            this.gbUpdate.Size = new System.Drawing.Size(398, 143);
            this.gbUpdate.TabIndex = 112;
            this.gbUpdate.TabStop = false;
            this.gbUpdate.Text = "Update";
            // 
            // btnReleasenotes
            // 
            this.btnReleasenotes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReleasenotes.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.btnReleasenotes.Location = new System.Drawing.Point(9, 96);
            this.btnReleasenotes.Name = "btnReleasenotes";
            this.btnReleasenotes.Size = new System.Drawing.Size(176, 32);
            this.btnReleasenotes.TabIndex = 145;
            this.btnReleasenotes.Text = "Release Notes";
            this.btnReleasenotes.UseVisualStyleBackColor = true;
            this.btnReleasenotes.Click += new System.EventHandler(this.btnReleasenotes_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.lblVersion.Location = new System.Drawing.Point(209, 58);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(129, 16);
            this.lblVersion.TabIndex = 144;
            this.lblVersion.Text = "Aktuelle Version: ";
            // 
            // btnUpdate
            // 
            this.btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdate.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.btnUpdate.Location = new System.Drawing.Point(9, 58);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(176, 32);
            this.btnUpdate.TabIndex = 117;
            this.btnUpdate.Text = "AutoUpdate\r\nstarten";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // chkAutoUpdate
            // 
            this.chkAutoUpdate.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAutoUpdate.BackColor = System.Drawing.Color.Transparent;
            this.chkAutoUpdate.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.chkAutoUpdate.FlatAppearance.BorderSize = 0;
            this.chkAutoUpdate.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.chkAutoUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkAutoUpdate.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.chkAutoUpdate.Location = new System.Drawing.Point(9, 29);
            this.chkAutoUpdate.Name = "chkAutoUpdate";
            this.chkAutoUpdate.Size = new System.Drawing.Size(34, 23);
            this.chkAutoUpdate.TabIndex = 142;
            this.chkAutoUpdate.Text = "0";
            this.chkAutoUpdate.UseVisualStyleBackColor = false;
            this.chkAutoUpdate.CheckedChanged += new System.EventHandler(this.chkAutoUpdate_CheckedChanged);

            // 
            // lblAutoUpdate
            // 
            this.lblAutoUpdate.AutoSize = true;
            this.lblAutoUpdate.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.lblAutoUpdate.Location = new System.Drawing.Point(46, 32);
            this.lblAutoUpdate.Name = "lblAutoUpdate";
            this.lblAutoUpdate.Size = new System.Drawing.Size(339, 16);
            this.lblAutoUpdate.TabIndex = 143;
            this.lblAutoUpdate.Text = "Automatisch nach Updates suchen bei jedem Programmstart?";
            // 
            // Einstellungen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.gbUpdate);
            this.Controls.Add(this.gbSQLServer);
            this.Name = "Einstellungen";
            this.Size = new System.Drawing.Size(752, 486);
            this.Load += new System.EventHandler(this.Einstellungen_Load);
            this.gbSQLServer.ResumeLayout(false);
            this.gbSQLServer.PerformLayout();
            this.gbUpdate.ResumeLayout(false);
            this.gbUpdate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.Label lblSQLUser;
        private System.Windows.Forms.Label lblSQLPass;
        public System.Windows.Forms.TextBox txtSQLPass;
        public System.Windows.Forms.ComboBox cboServer;
        public System.Windows.Forms.TextBox txtSQLUser;
        private System.Windows.Forms.GroupBox gbSQLServer;
        private GroupBox gbUpdate;
        private Label lblAutoUpdate;
        private Button btnUpdate;
        private Label lblVersion;
        public CheckBox chkAutoUpdate;
        private Button btnReleasenotes;
        public CheckBox chkPassword;
        private Label lblPassword;
        private Button btnConnectionTest;
    }
}
