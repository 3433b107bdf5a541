/*
 * Describes one row of the TbLogs table for Entity Framework: address fields, an integer
 * station-location value and a flag. Each is stored in its own private field and mapped to a
 * column of the same name. IDLog is the primary key, and the IDataErrorInfo members return null,
 * so a bound form sees no validation error on any field.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel;

namespace HAMDiploma.Data.EF {
    /// <summary>
    /// Table maps the class to TbLogs instead of the table name EF would derive from the class
    /// name.
    /// </summary>
    [Table("TbLogs")]
    public class EFLog : IDataErrorInfo {
        #region [ Fields ]
        private int mIDLog;
        private String mIndirizzo;
        private String mCAP;
        private String mCitta;
        private string mProvincia;
        private int mUbicazioneStazioneRadio;
        private bool mInserimentoQSOConOrarioAutomatico;
        #endregion
        #region [ Properties ]
        /// <summary>
        /// Key is needed because IDLog matches neither Id nor EFLogId, the names EF recognises as
        /// keys by convention.
        /// </summary>
        [Key]
        public int IDLog {
            get {
                return mIDLog;
            }
            set {
                mIDLog = value;
            }
        }
        public String Indirizzo {
            get {
                return mIndirizzo;
            }
            set {
                mIndirizzo = value;
            }
        }
        public String CAP {
            get {
                return mCAP;
            }
            set {
                mCAP = value;
            }
        }

        public String Citta
        {
            get
            {
                return mCitta;
            }
            set
            {
                mCitta = value;
            }
        }

        public String Provincia
        {
            get
            {
                return mProvincia;
            }
            set
            {
                mProvincia = value;
            }
        }

        public int UbicazioneStazioneRadio {
            get {
                return mUbicazioneStazioneRadio;
            }
            set {
                mUbicazioneStazioneRadio = value;
            }
        }

        /// <summary>
        /// A new instance starts with false, so a row saved without setting this property stores
        /// false.
        /// </summary>
        public bool InserimentoQSOConOrarioAutomatico {
            get {
                return mInserimentoQSOConOrarioAutomatico;
            }
            set {
                mInserimentoQSOConOrarioAutomatico = value;
            }
        }

        #endregion
        #region [ IDataErrorInfoImplementation ]
        public string Error {
            get { return null; }
        }
        public string this[string columnName] {
            get { return null; }
        }
        #endregion
    }
}
