/*
 * Loads the program's settings from the current user's registry key into static lists that the
 * rest of the program reads and changes. ReadMainSettings builds one Mainsettings entry with
 * defaults for missing values, then reads the launcher shortcuts into LinkSettings. Each call
 * appends to the lists rather than replacing them.
 */
using Microsoft.Win32;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace MK_Tools_for_SOLIDWORKS_PDM
{
    class ReadSettings
    {
        /// <summary>
        /// Static, so every form sees the same entries; the main settings are read through index 0.
        /// </summary>
        public static List<Mainsettings> MainSettings = new List<Mainsettings>();
        public static List<Tresordaten> Tresordaten = new List<Tresordaten>();
        public static List<LinkSettings> LinkSettings = new List<LinkSettings>();

        /// <summary>
        /// Full key path including the hive, while mainRegPath below is the same key relative to a
        /// hive.
        /// </summary>
        public static readonly string keyNameCU = "HKEY_CURRENT_USER\\SOFTWARE\\MKtools4SWPDM";
        public static readonly string keyNameLM = "HKEY_LOCAL_MACHINE";
        public static readonly string mainRegPath = "SOFTWARE\\MKtools4SWPDM";
        /// <summary>
        /// File path in the user's temp folder for a downloaded update installer.
        /// </summary>
        public static readonly string updateDownloadpath = Path.Combine(Path.GetTempPath(), "MK_SolidWorks_PDM_Tools.msi");

        /// <summary>
        /// The main settings are loaded first because the password check below reads
        /// MainSettings[0].
        /// </summary>
        public void ReadMainSettings()
        {
            InitMainSettings();
            InitProgramSettings();

            // An empty or missing stored password falls back to a fixed default value.
            if (string.IsNullOrEmpty(MainSettings[0].sqlServerpassword))
            {
                MainSettings[0].sqlServerpassword = "SQL_PASSWORD_PLACEHOLDER";
            }
        }

        private void InitMainSettings()
        {
            // Missing or unreadable values fall back to the second argument: auto update on, every
            // other flag off, and a window of 549 by 832 (height by width); the user name is fixed
            // rather than read.
            Mainsettings _Mainsettings = new Mainsettings
            {
                autoUpdate = Funktionen.ConvertToBool(Funktionen.RegistryReadValueCU(mainRegPath, "AutoUpdate"), true),
                sqlServername = Funktionen.RegistryReadValueCU(mainRegPath, "sqlServername"),
                sqlServeruser = "Administrator",
                sqlServerpassword = Funktionen.RegistryReadValueCU(mainRegPath, "sqlServerpassword"),
                savePassword = Funktionen.ConvertToBool(Funktionen.RegistryReadValueCU(mainRegPath, "savePassword"), false),
                cvs = Funktionen.ConvertToBool(Funktionen.RegistryReadValueCU(mainRegPath, "chkCVS"), false),
                regClient = Funktionen.ConvertToBool(Funktionen.RegistryReadValueCU(mainRegPath, "chkRegClient"), false),
                updateDatabase = Funktionen.ConvertToBool(Funktionen.RegistryReadValueCU(mainRegPath, "chkUpdateDatabase"), false),
                updateVaultView = Funktionen.ConvertToBool(Funktionen.RegistryReadValueCU(mainRegPath, "chkUpdateVaultView"), false),
                registryUpdateArchive = Funktionen.ConvertToBool(Funktionen.RegistryReadValueCU(mainRegPath, "chkRegistryUpdateArchive"), false),
                archiveFolder = Funktionen.ConvertToBool(Funktionen.RegistryReadValueCU(mainRegPath, "chkArchiveFolder"), false),
                lastFunction = Funktionen.RegistryReadValueCU(mainRegPath, "letzteFunktion"),
                windowSizeHeight = Funktionen.ConvertToInt(Funktionen.RegistryReadValueCU(mainRegPath, "windowSizeHeight"), 549),
                windowSizeWidth = Funktionen.ConvertToInt(Funktionen.RegistryReadValueCU(mainRegPath, "windowSizeWidth"), 832)
            };

            MainSettings.Add(_Mainsettings);
        }

        private void InitProgramSettings()
        {
            // Shortcuts are read as 1-based value pairs such as Programm_1 and Dateipfad1, as
            // Funktionen.SetProgramsRegistry writes them. The count is read again on every pass.
            for (int i = 0; i < Funktionen.CountRegCuString(mainRegPath, "Programm_"); i++)
            {
                LinkSettings _ProgramSettings = new LinkSettings
                {
                    name = Funktionen.RegistryReadValueCU(mainRegPath, "Programm_" + (i + 1).ToString()),
                    path = Funktionen.RegistryReadValueCU(mainRegPath, "Dateipfad" + (i + 1).ToString()),
                };

                // Entries are appended in registry order, so list index i matches suffix i + 1,
                // the same number the launcher buttons carry in their names.
                LinkSettings.Add(_ProgramSettings);
            }
        }
    }
}
