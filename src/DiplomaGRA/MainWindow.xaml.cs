/*
 * Drives the main window and holds the application settings. On load the window sets its
 * DataContext to a MainWindowViewModel built from the connection string in DiplomaGRASettings. It
 * also sets the demo flag from the debugger and a licence file, and writes the current log's
 * number and call into its title and status bar. Button and menu clicks are dispatched by control
 * name or header text to open the log tab, modal dialogs or the About box. DiplomaGRASettings
 * fills in default entries and loads per-installation and per-user settings files in its static
 * constructor, and saves them on request.
 */
using DiplomaGRA.BO;
using DiplomaGRA.Classi;
using DiplomaGRA.uc;
using Glasp40.Base;
using Glasp40.Base.Logger;
using Glasp40.UI.WPF.Messages;
using Glasp40.UI.WPF.WindowsPa;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace DiplomaGRA
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
         private static readonly string mClassName = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name;
        private string mPercorsoLicenza;
        private MainWindowViewModel mMainWindowViewModel;
        public MainWindow()
        {
            InitializeComponent();

        }


        /// <summary>
        /// Needs DiplomaGRAGlobalFields._VersioneSW and _Log to be set before the window loads; a
        /// null in either throws, is reported below, and leaves the title and status bar unchanged.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The view model is created first; a failure there is reported inside
                // LoadViewModel and does not stop the rest of this method.
                LoadViewModel();

                // Under a debugger the demo flag is cleared; otherwise it is set only when the
                // licence file is missing, and left as it was when the file exists.
                if (Debugger.IsAttached)
                {
                    GlobalField._Demo = false;
                }
                else
                {
                    // The path is plain string concatenation of the base directory and two
                    // constants, with no Path.Combine, so any separators must come from the
                    // strings themselves.
                    mPercorsoLicenza = AppDomain.CurrentDomain.BaseDirectory + GlobalConstants.CartellaLicenza + GlobalConstants.NomeFileLicenza;

                    if (!File.Exists(mPercorsoLicenza))
                    {
                        GlobalField._Demo = true;
                    }
                }

                // Places the window at the top-left corner of the screen.
                this.Top = 0;
                this.Left = 0;
                this.Title = "Diploma G.R.A. " + 
                             DiplomaGRAGlobalFields._VersioneSW.ToString() +
                             " Log per " + DiplomaGRAGlobalFields._Log.NumeroGRA + " " + DiplomaGRAGlobalFields._Log.Call +
                             "  **/ Sviluppato da Mario Rossi (N0CALL / N1CALL) \\**";
                // Appends to the text the status bar item already holds, e.g. "Log" with number 12
                // and call ABC becomes "Log per 12 ABC".
                sbiCall_Log.Content = sbiCall_Log.Content + " per " + DiplomaGRAGlobalFields._Log.NumeroGRA + 
                                      " " + DiplomaGRAGlobalFields._Log.Call;
            }
            catch (Exception ex)
            {
                EventLogger.SendMsg(ex);
                Warnings.Errore(ex);
            }
        }
        /// <summary>
        /// If construction fails the error is logged and shown, and both DataContext and
        /// mMainWindowViewModel keep their previous values.
        /// </summary>
        private void LoadViewModel()
        {
            try
            {
                mMainWindowViewModel = new MainWindowViewModel(DiplomaGRASettings.CnStringDBDiplomaGRA);
                this.DataContext = mMainWindowViewModel;
            }
            catch (Exception ex)
            {
                EventLogger.SendMsg(ex);
                Warnings.Errore(ex);
            }
        }
        /// <summary>
        /// Dispatches on the button's Name, so a button renamed in XAML without a matching case
        /// here does nothing when clicked.
        /// </summary>
        private void BtnClick(object sender, RoutedEventArgs e)
        {
            try
            {

                Button oButton = (Button)sender;
                switch (oButton.Name)
                {
                    case "btnApriLog":
                        // Without a current log nothing opens. The fixed ID "Log" makes repeated
                        // clicks reuse the one registered tab instead of adding another.
                        if (DiplomaGRAGlobalFields._Log != null)
                        {
                            mMainWindowViewModel.ApriLog();
                            ucLog.OpenMeInTabControl(DiplomaGRAGlobalFields._Log, "Log", tbcMain);
                        }
                        break;
                    case "btnArchivioIscrittiGRA":
                        // Both dialogs are modal: ShowDialog blocks this handler until they close.
                        wdoIscrittiGRA oWdoIscritti = new wdoIscrittiGRA();
                        oWdoIscritti.ShowDialog();
                        break;

                    case "btnSetting":
                        wdoSetting Config = new wdoSetting();
                        Config.ShowDialog();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception err)
            {
                EventLogger.SendMsg(err);
                Warnings.Errore(err);
            }
        }



        private void mnuBtnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Matching is on the exact header text, including the access-key underscore, so
                // any header change in XAML must be mirrored in these cases.
                switch (((MenuItem)sender).Header.ToString())
                {
                    case "_Crea Nuovo Archivio":
                        break;

                    case "_Configurazione":
                        break;

                    case "_Esci":
                        this.Close();
                        break;

                    case "Informazione su DiplomaGRA":
                        // The About box shows this assembly's version together with the licence
                        // notice constant.
                        Version version = typeof(MainWindow).Assembly.GetName().Version;
                        AboutDialog about = new AboutDialog(version, "GestionallLight", "Glasp40",
                            DiplomaGRAGlobalConsts.INFOCREDIT,
                            "di Mario Rossi");

                        about.ShowDialog();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                EventLogger.SendMsg(ex);
                Warnings.Errore(ex);
            }
        }

    }
}

namespace DiplomaGRA
{
    using Glasp40.Base.Collections;
    using Glasp40.Base.Entities;
    using Glasp40.Base.Logger;
    using Glasp40.Data.VistaDB5;
    using System;
    using System.Reflection;

    /// <summary>
    /// Exposes two GlaspSettings stores, one for the installation and one for the user, each backed
    /// by its own file whose name is built in the static constructor.
    /// </summary>
    public static class DiplomaGRASettings
    {
        /// <summary>
        /// SDD_ values are the descriptions and STT_ values the IDs that LoadSettings uses when it
        /// registers default entries.
        /// </summary>
        private const string SDD_AppGuid = "Guid dell'installazione";
        private const string SDD_PercorsoDbDiplomaGRA = "PercorsoDbDiplomaGRA";
        private const string SDD_UsrGuid = "Guid utente";
        private const string SDD_Language = "Language";
        private const string STT_AppGuid = "AppGuid";
        private const string STT_PercorsoDbDiplomaGRA = "PercorsoDbDiplomaGRA";
        private const string STT_UsrGuid = "UsrGuid";
        private const string STT_Language = "Language";

        private static readonly string mClassName;

        private static string mUsrFileName;
        private static string mAppFileName;
        private static GlaspSettings mAppSettings;
        private static GlaspSettings mUsrSettings;

        public static string Language
        {
            get
            {
                // Reads the user store; LoadSettings adds a Language entry with value it-IT when
                // none exists.
                return UsrSettings[STT_Language].Value;
            }
            set
            {
                UsrSettings[STT_Language].Value = value;
            }
        }

        /// <summary>
        /// Runs once before first use. LoadSettings rethrows, so a failure here surfaces as a
        /// TypeInitializationException, and every later use of this class fails the same way.
        /// </summary>
        static DiplomaGRASettings()
        {
            mClassName = MethodBase.GetCurrentMethod().ReflectedType.Name;
            mUsrFileName = Glasp40.Base.FileHelper.CreateUsrConfigFileName("DiplomaGRA", "DiplomaGRA");
            mAppFileName = Glasp40.Base.FileHelper.CreateAppConfigFileName("DiplomaGRA");

            mAppSettings = new GlaspSettings();
            mUsrSettings = new GlaspSettings();
            LoadSettings();
        }

        /// <summary>
        /// Settings a livello di Postazione
        /// </summary> 
        public static GlaspSettings AppSettings
        {
            get { return mAppSettings; }
        }

        public static string CnStringDBDiplomaGRA
        {
            get
            {
                // Rebuilt from the current path on every read, so a newly set PercorsoDbDiplomaGRA
                // takes effect at the next call.
                return VistaDB5ConnectionHelper.BuildConnectionStringAuto(PercorsoDbDiplomaGRA, "");
            }
        }

        public static string PercorsoDbDiplomaGRA
        {
            get
            {
                return AppSettings[STT_PercorsoDbDiplomaGRA].Value;
            }
            set
            {
                AppSettings[STT_PercorsoDbDiplomaGRA].Value = value;
            }
        }

        /// <summary>
        /// Settings a livello di utente
        /// </summary> 
        public static GlaspSettings UsrSettings
        {
            get { return mUsrSettings; }
        }

        /// <summary>
        /// The installation file is written only when pIsAdmin is true, while the user file is
        /// always written; errors are logged and rethrown.
        /// </summary>
        public static void SaveSettings(bool pIsAdmin)
        {
            try
            {
                if (pIsAdmin)
                {
                    AppSettings.SaveSettings(mAppFileName, true);
                }

                UsrSettings.SaveSettings(mUsrFileName, true);
            }
            catch (Exception ex)
            {
                EventLogger.SendMsg(ex);
                throw ex;
            }
        }

        /// <summary>
        /// For each key it adds a default entry only when the store lacks one, then loads the file.
        /// Installation defaults are registered before the installation file is read, and user
        /// defaults before the user file is read.
        /// </summary>
        static void LoadSettings()
        {
            try
            {
                GlaspSetting setting = null;

                // Attributi
                bool checkPresenzaChiave = AppSettings.ExistSetting(STT_AppGuid);

                if (!checkPresenzaChiave)
                {
                    setting = new GlaspSetting();
                    setting.ID = STT_AppGuid;
                    setting.Description = SDD_AppGuid;
                    // A new GUID is generated only while the key is absent, so an existing value
                    // is never replaced here.
                    setting.Value = Guid.NewGuid().ToString();
                    setting.Automatic = false;
                    AppSettings.Add(setting);
                }

                checkPresenzaChiave = AppSettings.ExistSetting(STT_PercorsoDbDiplomaGRA);

                if (!checkPresenzaChiave)
                {
                    setting = new GlaspSetting();
                    setting.ID = STT_PercorsoDbDiplomaGRA;
                    setting.Description = SDD_PercorsoDbDiplomaGRA;
                    // Default database path, used only when no entry for this key exists yet.
                    setting.Value = @"c:\GestionallLight\database\GestionallLightDB.vdb5";
                    setting.Automatic = false;
                    AppSettings.Add(setting);
                }

                AppSettings.LoadSettings(mAppFileName);

                checkPresenzaChiave = UsrSettings.ExistSetting(STT_UsrGuid);

                if (!checkPresenzaChiave)
                {
                    setting = new GlaspSetting();
                    setting.ID = STT_UsrGuid;
                    setting.Description = SDD_UsrGuid;
                    setting.Value = Guid.NewGuid().ToString();
                    setting.Automatic = false;
                    UsrSettings.Add(setting);
                }

                checkPresenzaChiave = UsrSettings.ExistSetting(STT_Language);

                if (!checkPresenzaChiave)
                {
                    setting = new GlaspSetting();
                    setting.ID = STT_Language;
                    setting.Description = SDD_Language;
                    setting.Value = "it-IT";
                    setting.Automatic = false;
                    UsrSettings.Add(setting);
                }

                UsrSettings.LoadSettings(mUsrFileName);
            }
            catch (Exception ex)
            {
                EventLogger.SendMsg(ex);
                throw ex;
            }
        }
    }

}
