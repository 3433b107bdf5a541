using DiplomaGRA.Classi;
using DiplomaGRA.Data;
using HAMDiploma.Data.EF;
using System.Collections.ObjectModel;
using System.Linq;

namespace DiplomaGRA.BO
{
    /// <summary>
    /// Data of the main window; the log tab shows QSOs.
    /// </summary>
    public class MainWindowViewModel
    {
        #region Campi

        private string mConnection;
        private ObservableCollection<EFQSOGRA> mQSOs = new ObservableCollection<EFQSOGRA>();
        #endregion

        #region Costruttori
        public MainWindowViewModel(string pConnection)
        {
            this.mConnection = pConnection;
        }
        #endregion

        #region Membri
        public ObservableCollection<EFQSOGRA> QSOs
        {
            get { return mQSOs; }
        }

        /// <summary>
        /// Loads the contacts of the current log (DiplomaGRAGlobalFields._Log) into QSOs.
        /// </summary>
        public void ApriLog()
        {
            int idLog = DiplomaGRAGlobalFields._Log.IDLog;
            mQSOs.Clear();
            using (DiplomaGRADB dbDiplomaGRA = new DiplomaGRADB(mConnection))
            {
                foreach (EFQSOGRA qso in dbDiplomaGRA.EFQSOs.Where(q => q.IDLog == idLog))
                {
                    mQSOs.Add(qso);
                }
            }
        }
        #endregion
    }
}
