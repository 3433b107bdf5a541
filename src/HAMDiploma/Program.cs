using System;
using System.Windows;
using System.Data.Entity;
using HAMDiploma.Data;
using System.Reflection;
using System.Linq;
using DiplomaGRA;
using DiplomaGRA.Data;

namespace HAMDiploma {
    class AppConfigTemp {
    }

    /// <summary>
    /// Custom entry point with STAThread, which WPF requires on its UI thread; there is no separate
    /// App subclass here.
    /// </summary>
    public class Program: Application {
        private static readonly string mClassName = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name;

        [STAThread]
        public static void Main() {
            try {
            // The configuration must be registered before any DbContext is created. Entity
            // Framework accepts a configuration only once per app domain, and later attempts
            // throw.
            DbConfiguration.SetConfiguration(new HAMDiploma.MyConfiguration());

            Program lProgram=new Program();

            // What DiplomaGRA.MainWindow reads when it loads: the version, the log stored in the
            // database (null when there is none) and the members.
            DiplomaGRA.Classi.DiplomaGRAGlobalFields._VersioneSW = Assembly.GetExecutingAssembly().GetName().Version;
            using (DiplomaGRADB lDiplomaGRADB = new DiplomaGRADB(DiplomaGRASettings.CnStringDBDiplomaGRA)) {
                DiplomaGRA.Classi.DiplomaGRAGlobalFields._Log = lDiplomaGRADB.EFLogs.FirstOrDefault();
            }
            TbVirtuali.CaricaIscrittiGRA(DiplomaGRASettings.CnStringDBDiplomaGRA);

            // Blocks until the main window closes. Exceptions that escape the message loop end up
            // in this catch, so the app shows the message and then exits.
            lProgram.Run(new DiplomaGRA.MainWindow());
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }

        }
    }


    /// <summary>
    /// Configuration class for Code First
    /// </summary>
    public class MyConfiguration : DbConfiguration
    {
        /// <summary>
        /// Constructor, set the default connection factory
        /// </summary>
        public MyConfiguration()
        {
            // The provider name passed to the connection factory is the VistaDB provider, so
            // contexts built without an explicit provider use it.
            var factory = new System.Data.Entity.Infrastructure.SqlCeConnectionFactory("System.Data.VistaDB5");
            SetDefaultConnectionFactory(factory);
            // The stand-in for VistaDB5 (stubs/VistaDB5) serves the provider.
            SetProviderFactory("System.Data.VistaDB5", Microsoft.Data.Sqlite.SqliteFactory.Instance);
            SetProviderServices("System.Data.VistaDB5", VistaDB5.VistaDB5ProviderServices.Instance);
        }
    }

}
