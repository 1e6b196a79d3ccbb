/*
 * Checks the first start with no stored page: Main, started as the program starts it, shows only
 * the archive-structure page in its main panel, names it in the title, hides tsProgramme and
 * raises no message box.
 */
using System.Linq;
using System.Windows.Forms;
using MK_Tools_for_SOLIDWORKS_PDM;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void MainOpensTheArchivePageWhenNoPageWasStored()
        {
            // The settings key is deleted first, so Main cannot restore a page stored by an
            // earlier test.
            Ui.ClearSettings();
            using (var dialogs = new Dialogs())
            using (Main main = Ui.StartMain())
            {
                Panel panel = Ui.Get<Panel>(main, "mainPanel");
                Assert.IsType<Archivstruktur_wiederherstellen>(Assert.Single(panel.Controls.Cast<Control>()));
                Assert.EndsWith(" - Archivstruktur wiederherstellen", main.Text);
                Assert.False(Ui.Get<ToolStripButton>(main, "tsProgramme").Visible);
                Assert.Empty(dialogs.Messages);
            }
        }
    }
}
