/*
 * Holds one contact record of the TbLogDiplomaGRA table for Entity Framework, keyed by IDQSO. The
 * other fields cover call, operator, frequency, band, mode, QTH, sent and received RST, points and
 * a numeric GRA value, each mapped to a column of the same name. Date and time are kept in two
 * separate DateTime columns, Data and Ora. DataStr and OraStr are NotMapped text views that format
 * these for display and parse edited text back into the same fields. IDLog is a plain integer
 * column, with no navigation property or foreign-key attribute tying it to another entity here.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace HAMDiploma.Data.EF {
    /// <summary>
    /// Table sets the stored name to TbLogDiplomaGRA instead of the name EF would derive from the
    /// class name.
    /// </summary>
    [Table("TbLogDiplomaGRA")]
    public class EFQSOGRA : INotifyPropertyChanged {
        #region [ Fields ]
        private int mIDQSO;
        private String mCodiceVerifica;
        private int mIDLog;
        private String mCall;
        private String mNomeOperatore;
        private String mFrequenza;
        private String mModo;
        private String mBanda;
        private DateTime mData;
        private DateTime mOra;
        private int mNumeroGRA;
        private int mPunti;
        private string mTipo;
        private string mQTH;
        private string mRST_TX;
        private string mRST_RX;
        #endregion
        #region [ Properties ]
        [Key]
        public int IDQSO {
            get {
                return mIDQSO;
            }
            set {
                mIDQSO = value;
            }
        }

        public String CodiceVerifica
        {
            get
            {
                return mCodiceVerifica;
            }
            set
            {
                mCodiceVerifica = value;
            }
        }

        public int IDLog {
            get {
                return mIDLog;
            }
            set {
                mIDLog = value;
            }
        }

        public String Call
        {
            get
            {
                return mCall;
            }
            set {
                mCall = value;
            }
        }
        public String NomeOperatore
        {
            get {
                return mNomeOperatore;
            }
            set {
                mNomeOperatore = value;
            }
        }

        public string Frequenza
        {
            get
            {
                return mFrequenza;
            }
            set
            {
                mFrequenza = value;
            }
        }

        public string QTH
        {
            get
            {
                return mQTH;
            }
            set
            {
                mQTH = value;
            }
        }

        public DateTime Data
        {
            get
            {
                return mData;
            }
            set
            {
                mData = value;
            }
        }

        [NotMapped]
        public string DataStr {
              // Only the date part is formatted, as a two-digit day, a two-digit month and a
              // four-digit year, and any time held in Data is dropped.
              get { return Data.ToString("dd/MM/yyyy"); }
              // The text is parsed under the current culture. Unreadable text throws
              // FormatException, and the field keeps its old value.
              set { mData = DateTime.Parse(value); }
        }

        /// <summary>
        /// Ora carries the time of day in its own column, and no code here joins its date part to
        /// Data.
        /// </summary>
        public DateTime Ora
        {
              get { return mOra; }
              set { mOra = value; }
        }

        [NotMapped]
        public string OraStr
        {
            get { return Ora.ToString("HH:mm"); }
            // The text is expected as hours and minutes, so 09:05 becomes 09:05:00 before
            // DateTime.Parse, which fills in today's date.
            set { mOra = DateTime.Parse(value + ":00"); }
        }

        public String Modo {
            get {
                return mModo;
            }
            set {
                mModo = value;
            }
        }
        public String Banda {
            get {
                return mBanda;
            }
            set {
                mBanda = value;
            }
        }
        public int NumeroGRA {
            get {
                return mNumeroGRA;
            }
            set {
                mNumeroGRA = value;
            }
        }
        public int Punti {
            get {
                return mPunti;
            }
            set {
                mPunti = value;
            }
        }
        public String Tipo
        {
            get
            {
                return mTipo;
            }
            set
            {
                mTipo = value;
            }
        }

        public String RST_TX
        {
            get
            {
                return mRST_TX;
            }
            set
            {
                mRST_TX = value;
            }
        }

        public String RST_RX
        {
            get
            {
                return mRST_RX;
            }
            set
            {
                mRST_RX = value;
            }
        }
        #endregion
        #region [ Events ]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region [ Methods ]
        void NotifyPropertyChanged(String propertyName)
        {
            // The null test skips raising the event when nothing has subscribed, which would
            // otherwise throw NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
