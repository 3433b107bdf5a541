/*
 * Holds one contact record of the TbLogDiplomaARPI table for Entity Framework, with IDQSO as the
 * primary key and every other mapped property stored in a column of the same name. DataStr and
 * StopOrarioStr are NotMapped text views over the mapped Data and StopOrario values. Reading one
 * formats the stored DateTime, and writing one parses the text back into the same field, so a
 * bound text box and the database column share one value. The class exposes a PropertyChanged
 * event for bindings, raised through NotifyPropertyChanged.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace HAMDiploma.Data.EF {
    [Table("TbLogDiplomaARPI")]
    public class EFQSOARPI : INotifyPropertyChanged 
    {
        #region [ Fields ]
        private int mIDQSO;
        private bool mIsOperatore;
        private String mCodiceVerifica;
        private String mCall;
        private String mNomeOperatore;
        private String mFrequenza;
        
        private String mBanda;
        private String mModo;

        private DateTime mData;
        private String mReferenza;
        private DateTime mStopOrario;
        private int mPunti;
        private int mAnnoEdizione;
        #endregion

        #region [ Properties ]
        /// <summary>
        /// Key is required because IDQSO matches neither Id nor EFQSOARPIId, the names EF picks as
        /// keys by convention.
        /// </summary>
        [Key]
        public int IDQSO
        {
            get
            {
                return mIDQSO;
            }
            set
            {
                mIDQSO = value;
            }
        }

        public bool IsOperatore { 
            get { 
                return mIsOperatore; 
            }
            set {
                mIsOperatore = value;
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

        public String Call
        {
            get
            {
                return mCall;
            }
            set
            {
                mCall = value;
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

        public String Banda
        {
            get { return mBanda; }
            set { mBanda = value; }
        }

        public String Modo
        {
            get
            {
                return mModo;
            }
            set
            {
                mModo = value;
            }
        }

        public String NomeOperatore
        {
            get
            {
                return mNomeOperatore;
            }
            set
            {
                mNomeOperatore = value;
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
              // Formats the value as a two-digit day, a two-digit month and a four-digit year
              // separated by slashes, dropping the time of day.
              get { return Data.ToString("dd/MM/yyyy"); }
              // DateTime.Parse reads the text under the current culture rather than the fixed
              // dd/MM/yyyy pattern. It throws FormatException on text it cannot read, which leaves
              // mData unchanged.
              set { mData = DateTime.Parse(value); }
        }
        

        public String Referenza
        {
            get
            {
                return mReferenza;
            }
            set
            {
                mReferenza = value;
            }
        }

        public DateTime StopOrario {
            get {
                return mStopOrario;
            }
            set {
                mStopOrario = value;
            }
        }

        [NotMapped]
        public string StopOrarioStr {
            // HH uses the 24-hour clock, so a stop time of half past two in the afternoon reads
            // 14:30, and the date part is not shown.
            get { return StopOrario.ToString("HH:mm"); }
            // Seconds are appended before parsing, so 14:30 becomes 14:30:00. DateTime.Parse turns
            // that into today's date at that time, so the stored date part is the day of the edit.
            set { mStopOrario = DateTime.Parse(value + ":00"); }
        }
        

        public int Punti {
            get {
                return mPunti;
            }
            set {
                mPunti = value;
            }
        }

        public int AnnoEdizione
        {
            get
            {
                return mAnnoEdizione;
            }
            set
            {
                mAnnoEdizione = value;
            }
        }
        #endregion

        #region [ Events ]
        public event PropertyChangedEventHandler PropertyChanged; 
        #endregion

        #region [ Methods ]
        void NotifyPropertyChanged(String propertyName)
        {
            // Checking for null first avoids a NullReferenceException when nothing is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
