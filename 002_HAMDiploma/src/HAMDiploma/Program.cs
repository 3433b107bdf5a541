using System;
using System.Windows;
using System.Data.Entity;
using HAMDiploma.Data;
using System.Reflection;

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
            // Blocks until the main window closes. Exceptions that escape the message loop end up
            // in this catch, so the app shows the message and then exits.
            lProgram.Run(new MainWindow());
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
        }
    }

}
