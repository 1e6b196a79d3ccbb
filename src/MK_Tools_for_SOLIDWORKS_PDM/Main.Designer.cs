namespace MK_Tools_for_SOLIDWORKS_PDM
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsTresorpruefung = new System.Windows.Forms.ToolStripButton();
            this.tsArchivstrukturwiederherstellen = new System.Windows.Forms.ToolStripButton();
            this.tsVariablenerstellen = new System.Windows.Forms.ToolStripButton();
            this.tsSpaltenzuruecksetzen = new System.Windows.Forms.ToolStripButton();
            this.tsEinstellungen = new System.Windows.Forms.ToolStripButton();
            this.tsProgramme = new System.Windows.Forms.ToolStripButton();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowDrop = true;
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(50, 50);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsTresorpruefung,
            this.tsArchivstrukturwiederherstellen,
            this.tsVariablenerstellen,
            this.tsSpaltenzuruecksetzen,
            this.tsEinstellungen,
            this.tsProgramme});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(55, 510);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsTresorpruefung
            // 
            this.tsTresorpruefung.BackColor = System.Drawing.Color.Transparent;
            this.tsTresorpruefung.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsTresorpruefung.Image = ((System.Drawing.Image)(resources.GetObject("tsTresorpruefung.Image")));
            this.tsTresorpruefung.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsTresorpruefung.Name = "tsTresorpruefung";
            this.tsTresorpruefung.Size = new System.Drawing.Size(52, 54);
            this.tsTresorpruefung.Text = "CALNELIA Tools for SOLIDWORKS PDM";
            this.tsTresorpruefung.Click += new System.EventHandler(this.tsTresorpruefung_Click);
            // 
            // tsArchivstrukturwiederherstellen
            // 
            this.tsArchivstrukturwiederherstellen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsArchivstrukturwiederherstellen.Image = ((System.Drawing.Image)(resources.GetObject("tsArchivstrukturwiederherstellen.Image")));
            this.tsArchivstrukturwiederherstellen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsArchivstrukturwiederherstellen.Name = "tsArchivstrukturwiederherstellen";
            this.tsArchivstrukturwiederherstellen.Size = new System.Drawing.Size(52, 54);
            this.tsArchivstrukturwiederherstellen.Text = "Archivstruktur wiederherstellen";
            this.tsArchivstrukturwiederherstellen.Click += new System.EventHandler(this.tsArchivstrukturwiederherstellen_Click);
            // 
            // tsVariablenerstellen
            // 
            this.tsVariablenerstellen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsVariablenerstellen.Image = ((System.Drawing.Image)(resources.GetObject("tsVariablenerstellen.Image")));
            this.tsVariablenerstellen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsVariablenerstellen.Name = "tsVariablenerstellen";
            this.tsVariablenerstellen.Size = new System.Drawing.Size(52, 54);
            this.tsVariablenerstellen.Text = "Variablen erstellen";
            this.tsVariablenerstellen.Click += new System.EventHandler(this.tsVariablenerstellen_Click);
            // 
            // tsSpaltenzuruecksetzen
            // 
            this.tsSpaltenzuruecksetzen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSpaltenzuruecksetzen.Image = ((System.Drawing.Image)(resources.GetObject("tsSpaltenzuruecksetzen.Image")));
            this.tsSpaltenzuruecksetzen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSpaltenzuruecksetzen.Name = "tsSpaltenzuruecksetzen";
            this.tsSpaltenzuruecksetzen.Size = new System.Drawing.Size(52, 54);
            this.tsSpaltenzuruecksetzen.Text = "Spaltenansichten zurücksetzen";
            this.tsSpaltenzuruecksetzen.Click += new System.EventHandler(this.tsSpaltenzuruecksetzen_Click);
            // 
            // tsEinstellungen
            // 
            this.tsEinstellungen.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsEinstellungen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsEinstellungen.Image = ((System.Drawing.Image)(resources.GetObject("tsEinstellungen.Image")));
            this.tsEinstellungen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsEinstellungen.Name = "tsEinstellungen";
            this.tsEinstellungen.Size = new System.Drawing.Size(52, 54);
            this.tsEinstellungen.Text = "Einstellungen";
            this.tsEinstellungen.Click += new System.EventHandler(this.tsEinstellungen_Click);
            // 
            // tsProgramme
            // 
            this.tsProgramme.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsProgramme.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsProgramme.Image = ((System.Drawing.Image)(resources.GetObject("tsProgramme.Image")));
            this.tsProgramme.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsProgramme.Name = "tsProgramme";
            this.tsProgramme.Size = new System.Drawing.Size(52, 54);
            this.tsProgramme.Text = "Programme";
            this.tsProgramme.Click += new System.EventHandler(this.tsProgramme_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.AllowDrop = true;
            this.mainPanel.AutoScroll = true;
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(55, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(752, 510);
            this.mainPanel.TabIndex = 2;
            this.mainPanel.Resize += new System.EventHandler(this.mainPanel_Resize);
            // 
            // Main
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(807, 510);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(823, 549);
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CALNELIA Tools for SOLIDWORKS PDM";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsTresorpruefung;
        private System.Windows.Forms.ToolStripButton tsArchivstrukturwiederherstellen;
        private System.Windows.Forms.ToolStripButton tsVariablenerstellen;
        private System.Windows.Forms.ToolStripButton tsSpaltenzuruecksetzen;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.ToolStripButton tsEinstellungen;
        private System.Windows.Forms.ToolStripButton tsProgramme;
    }
}
