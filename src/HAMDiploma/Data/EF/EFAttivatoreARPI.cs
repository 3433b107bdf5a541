/*
 * Describes one row of the TbAttivatoriARPI table for Entity Framework. Each public property reads
 * and writes its own private field and maps to a column of the same name, with IDAttivatoreARPI as
 * the primary key. Its IDataErrorInfo members report no error for any column, so bound editors
 * never show validation messages from this type.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel;

namespace HAMDiploma.Data.EF {
    [Table("TbAttivatoriARPI")]
    public class EFAttivatoreARPI : IDataErrorInfo {
        #region [ Fields ]
        private int mIDAttivatoreARPI;
        private String mCall;
        private String mNomeOperatore;
        private String mReferenza;
        private int mGiornoStazioneJolly;
        #endregion
        #region [ Properties ]
        /// <summary>
        /// Key marks IDAttivatoreARPI as the primary key, because the name matches neither Id nor
        /// EFAttivatoreARPIId, the names EF takes as keys by convention.
        /// </summary>
        [Key()]
        public int IDAttivatoreARPI {
            get {
                return mIDAttivatoreARPI;
            }
            set {
                mIDAttivatoreARPI = value;
            }
        }
        public String Call {
            get {
                return mCall;
            }
            set {
                mCall = value;
            }
        }
        public String NomeOperatore {
            get {
                return mNomeOperatore;
            }
            set {
                mNomeOperatore = value;
            }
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

        public int GiornoStazioneJolly
        {
            get
            {
               return mGiornoStazioneJolly;
            }
            set
            {
                mGiornoStazioneJolly = value;
            }
        }

        #endregion
        #region [ IDataErrorInfoImplementation ]
        public string Error {
            get { return null; }
        }
        /// <summary>
        /// Bindings query this indexer once per bound column, and null means that column is valid.
        /// </summary>
        public string this[string columnName] {
            get { return null; }
        }
        #endregion
    }
}
