/*
 * Shows user-chosen files and folders as a grid of launch buttons and keeps that list in the
 * shared ReadSettings.LinkSettings list. Items dropped onto the panel are checked, added to the
 * list, and the whole grid is then rebuilt by ProgrammeStartenView. Each button, its context menu
 * and its wrapper panel carry the list index plus one in their Name, and every click and hover
 * handler turns that name back into an index. After each rebuild the list is written back through
 * Funktionen.SetProgramsRegistry.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MK_Tools_for_SOLIDWORKS_PDM
{
    public class ProgrammeStarten : UserControl
    {
        /// <summary>
        /// Supplies Turkis, the border colour of every button, and SetProgramsRegistry, which
        /// ProgrammeStartenView calls at the end of each rebuild.
        /// </summary>
        private Funktionen _f;
        /// <summary>
        /// Drawn on the button of a link whose path is gone but which the user chose to keep.
        /// </summary>
        private readonly Icon _Fehler;
        private IContainer components;
        private FlowLayoutPanel flpProgramme;
        private ToolTip toolTipbtn;

        /// <summary>
        /// The drag handlers are attached after InitializeComponent because flpProgramme only
        /// exists once that method has run.
        /// </summary>
        public ProgrammeStarten()
        {
            _f = new Funktionen();
            _Fehler = Properties.Resources.Fehler;
            InitializeComponent();
            flpProgramme.AllowDrop = true;
            flpProgramme.DragEnter += new DragEventHandler(Program_DragEnter);
            flpProgramme.DragDrop += new DragEventHandler(Program_DragDrop);
        }


        /// <summary>
        /// Only file drops get the Copy effect; for any other data the effect stays None and
        /// Windows refuses the drop.
        /// </summary>
        private void Program_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        public void Program_DragDrop(object sender, DragEventArgs e)
        {
            // The drop delivers full paths, one per dropped file or folder.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string t in files)
            {
                try
                {
                    // The test matches ".exe" anywhere in the path, so "tool.exe.config" is
                    // rejected as well, and break ends the loop, so items after it in the same
                    // drop are not handled.
                    if (t.Contains(".exe"))
                    {
                        MessageBox.Show(".exe Files cannot be used! File >> " + t + " <<watn´t added!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                    FileInfo file = new FileInfo(t);
                    // An item counts as already present only when both its file name and its full
                    // path equal those of an existing entry.
                    bool found = false;
                    for (int i = 0; i < ReadSettings.LinkSettings.Count; i++)
                    {
                        if (file.Name == ReadSettings.LinkSettings[i].name && file.FullName == ReadSettings.LinkSettings[i].path)
                        {
                            found = true;
                        }
                    }
                    var path = string.Empty;
                    // Any folder takes this branch, also one with further attributes such as
                    // ReadOnly or Hidden. Folders use the Explorer icon, but the folder path itself
                    // is what gets stored.
                    if ((file.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        path = @"C:\Windows\explorer.exe";
                    }
                    else
                    {
                        path = file.FullName;
                    }

                    // iconExtract has already shown its own error message when it returns null, so
                    // a skipped item is never silent.
                    if (iconExtract(path) != null && !found)
                    {
                        LinkSettings settings = new LinkSettings
                        {
                            name = file.Name,
                            path = file.FullName
                        };
                        ReadSettings.LinkSettings.Add(settings);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("File " + t + " watn´t added! >> " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // This break also skips the rebuild below for the failing item and drops all
                    // later items.
                    break;
                }
                // The grid is rebuilt after every handled item, even when nothing was added
                // because the item was a duplicate.
                ProgrammeStartenView();
            }
        }

        /// <summary>
        /// Rebuilds the whole grid from LinkSettings, asks about links whose path is missing, and
        /// saves the resulting list to the registry.
        /// </summary>
        private void ProgrammeStartenView()
        {
            flpProgramme.Controls.Clear();

            for (int i = 0; i < ReadSettings.LinkSettings.Count; i++)
            {
                // The menu name i + 1 is how Contextmenue_Click finds the list entry to act on.
                var mstrip = new ContextMenuStrip()
                {
                    Name = (i + 1).ToString()
                };

                mstrip.Items.Add("Remove Link");
                mstrip.Items.Add("Run as Administrator");

                FileInfo file = new FileInfo(ReadSettings.LinkSettings[i].path);

                DirectoryInfo folder = null;
                string filepath = null;

                if ((file.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    filepath = @"C:\Windows\explorer.exe";
                    folder = new DirectoryInfo(file.FullName);
                }
                else
                {
                    filepath = file.FullName;
                }

                // FileInfo.Exists is false for a directory, so folders are checked through the
                // DirectoryInfo built above.
                if (file.Exists || (folder != null && folder.Exists))
                {
                    var icon = iconExtract(filepath);
                    if (icon == null)
                    {
                        // A link whose icon can't be read gets no button on this pass; the later
                        // links still get theirs.
                        continue;
                    }
                    FlowLayoutPanel flp = new FlowLayoutPanel()
                    {
                        Size = new Size(65, 90),
                        Name = "FLP" + (i + 1).ToString(),
                        FlowDirection = FlowDirection.TopDown
                    };
                    flpProgramme.Controls.Add(flp);

                    var btn = new Button()
                    {
                        Size = new Size(60, 60),
                        Text = "",
                        Name = (i + 1).ToString(),
                        FlatStyle = FlatStyle.Flat,
                        BackgroundImage = icon.ToBitmap(),
                        BackgroundImageLayout = ImageLayout.Stretch,
                        Font = new Font("Segoe UI", 8),
                        ContextMenuStrip = mstrip
                    };
                    flp.Controls.Add(btn);

                    string nameofbtn = null;
                    // A name such as "Notepad++.lnk" (13 characters) becomes "Notepad..."; names
                    // of up to 7 characters are shown in full.
                    if (ReadSettings.LinkSettings[i].name.Length > 7)
                    {
                        nameofbtn = ReadSettings.LinkSettings[i].name.Substring(0, 7) + "...";
                    }
                    else
                    {
                        nameofbtn = ReadSettings.LinkSettings[i].name;
                    }

                    Label lbl = new Label()
                    {
                        Text = nameofbtn,
                        Name = "LBLProg" + (i + 1).ToString(),
                        Font = new Font("Segoe UI", 7)
                    };
                    flp.Controls.Add(lbl);

                    btn.FlatAppearance.BorderColor = _f.Turkis;
                    btn.MouseUp += BtnProg_Click;
                    btn.MouseHover += BtnProg_MouseHover;
                    mstrip.Click += Contextmenue_Click;
                }
                else
                {
                    // Answering Yes removes the entry from the list at once; No keeps it with an
                    // error icon.
                    var result = MessageBox.Show("The path:\n" + ReadSettings.LinkSettings[i].path + "\ndoes not exist!\nDo you want to remove it?", "Remove", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.Yes)
                    {
                        ReadSettings.LinkSettings.RemoveAt(i);
                        // RemoveAt shifts the next entry down to index i, so the decrement makes
                        // the loop check it next; with three links and the second removed, the old
                        // third entry is handled at index 1 and named "2".
                        i--;
                    }
                    else
                    {
                        // The kept button goes straight into flpProgramme without a wrapper panel
                        // or label, and only gets the error tooltip, not the launch handler.
                        var btn = new Button()
                        {
                            Size = new Size(60, 60),
                            Text = "",
                            Name = (i + 1).ToString(),
                            FlatStyle = FlatStyle.Flat,
                            BackgroundImage = _Fehler.ToBitmap(),
                            BackgroundImageLayout = ImageLayout.Stretch,
                            Font = new Font("Segoe UI", 7),
                            ContextMenuStrip = mstrip
                        };

                        flpProgramme.Controls.Add(btn);

                        btn.FlatAppearance.BorderColor = _f.Turkis;
                        btn.MouseHover += BtnProgErr_MouseHover;
                        mstrip.Click += Contextmenue_Click;
                    }
                }
            }
            // The list is persisted after every rebuild, so removals made above are saved too.
            _f.SetProgramsRegistry();
        }

        /// <summary>
        /// Returns null after showing the error, so callers only need a null check.
        /// </summary>
        private Icon iconExtract(string path)
        {
            try
            {
                return Icon.ExtractAssociatedIcon(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not read Icon for file: " + path + "\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Only the left button launches; a right click is left to the button's context menu.
        /// </summary>
        private void BtnProg_Click(object sender, MouseEventArgs e)
        {
            Button btn = sender as Button;

            if (e.Button == MouseButtons.Left)
            {
                // A button named "3" maps to LinkSettings[2].
                int i = Funktionen.ConvertToInt(btn.Name, 0) - 1;
                try
                {
                    Process.Start(ReadSettings.LinkSettings[i].path);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error by Running application \"" + ReadSettings.LinkSettings[i].name + "\"!" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void BtnProg_MouseHover(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            int i = Funktionen.ConvertToInt(btn.Name, 0) - 1;
            try
            {
                FileInfo file = new FileInfo(ReadSettings.LinkSettings[i].path);
                DirectoryInfo folder = null;
                if ((file.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    folder = new DirectoryInfo(file.FullName);
                    toolTipbtn.Show("Name:\t\t" + folder.Name + "\nFullname:\t" + folder.FullName, btn);
                }
                else
                {
                    // Description and version come from the version resource of the file; files
                    // without one show empty fields.
                    FileVersionInfo fviFilepath = FileVersionInfo.GetVersionInfo(ReadSettings.LinkSettings[i].path);
                    toolTipbtn.Show("Name:\t\t" + file.Name + "\nPath:\t\t" + file.Directory + "\nDescription:\t" + fviFilepath.FileDescription + "\nVersion:\t" + fviFilepath.ProductVersion, btn);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error by reading file: " + ReadSettings.LinkSettings[i].name + "\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows only the stored name and path, since the missing file has no attributes or version
        /// data to read.
        /// </summary>
        private void BtnProgErr_MouseHover(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            int i = Funktionen.ConvertToInt(btn.Name, 0) - 1;
            try
            {
                toolTipbtn.Show("Name:\t\t" + ReadSettings.LinkSettings[i].name + "\nPath:\t\t" + ReadSettings.LinkSettings[i].path, btn);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error by reading file: " + ReadSettings.LinkSettings[i].name + "\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Raised once the control loads, which builds the first grid from the list read by
        /// ReadSettings.
        /// </summary>
        private void ProgrammeStarten_Load(object sender, EventArgs e)
        {
            ProgrammeStartenView();
        }

        private void Contextmenue_Click(object sender, EventArgs e)
        {
            ContextMenuStrip cms = sender as ContextMenuStrip;
            // The handler is attached to the whole strip, so the clicked entry is found by its
            // Selected state and then by its text.
            foreach (ToolStripMenuItem item in cms.Items)
            {
                if (item.Selected)
                {
                    if (item.Text == "Remove Link")
                    {
                        // After removal the rebuild renumbers all buttons and menus, so the
                        // remaining names match the shifted list again.
                        int i = Funktionen.ConvertToInt(cms.Name, 0) - 1;
                        ReadSettings.LinkSettings.RemoveAt(i);
                        ProgrammeStartenView();
                    }
                    else if (item.Text == "Run as Administrator")
                    {
                        int i = Funktionen.ConvertToInt(cms.Name, 0) - 1;
                        try
                        {
                            Process myProc = new Process();
                            {
                                myProc.StartInfo.FileName = ReadSettings.LinkSettings[i].path;
                                // The "runas" verb makes Windows ask for elevation before starting
                                // the target.
                                myProc.StartInfo.Verb = "runas";
                            }
                            myProc.Start();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error by Running application \"" + ReadSettings.LinkSettings[i].name + "\" as Admin!" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel fills the whole control, and the Load handler wired here triggers the first
        /// call to ProgrammeStartenView.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.flpProgramme = new FlowLayoutPanel();
            this.toolTipbtn = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // flpProgramme
            // 
            this.flpProgramme.AllowDrop = true;
            this.flpProgramme.Dock = DockStyle.Fill;
            this.flpProgramme.Location = new Point(0, 0);
            this.flpProgramme.Name = "flpProgramme";
            this.flpProgramme.Size = new Size(752, 486);
            this.flpProgramme.TabIndex = 0;
            // 
            // ProgrammeStarten
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.flpProgramme);
            this.Name = "ProgrammeStarten";
            this.Size = new Size(752, 486);
            this.Load += new EventHandler(this.ProgrammeStarten_Load);
            this.ResumeLayout(false);
        }
    }
}
