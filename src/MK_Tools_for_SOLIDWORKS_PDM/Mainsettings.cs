/*
 * Plain property bag with no logic: Main reads auto-update, SQL server name, password flag, six
 * rebuild-vault checkbox options and the last opened page from it. The record also holds a SQL
 * user, a password and a window height and width.
 */
namespace MK_Tools_for_SOLIDWORKS_PDM
{
    class Mainsettings
    {
        public bool autoUpdate { get; set; }
        public string sqlServername { get; set; }
        public string sqlServeruser { get; set; }
        public string sqlServerpassword { get; set; }
        public bool savePassword { get; set; }

        public bool cvs { get; set; }
        public bool regClient { get; set; }
        public bool updateDatabase { get; set; }
        public bool updateVaultView{ get; set; }
        public bool registryUpdateArchive{ get; set; }
        public bool archiveFolder { get; set; }
        public string lastFunction { get; set; }

        public int windowSizeHeight { get; set; }
        public int windowSizeWidth { get; set; }


    }
}
