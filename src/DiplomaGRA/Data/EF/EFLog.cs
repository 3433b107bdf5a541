/*
 * Entity Framework entity mapped to table TbLogs with IDLog as its key; MainWindow and ucLog read
 * its Call and NumeroGRA for titles and tab headers.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DiplomaGRA.Data.EF
{
    [Table("TbLogs")]
    public class EFLog : IDataErrorInfo
    {
        [Key]
        public int IDLog { get; set; }
        public string Call { get; set; }
        public int NumeroGRA { get; set; }
        public string NomeOperatore { get; set; }
        public string Indirizzo { get; set; }
        public string CAP { get; set; }
        public string Citta { get; set; }
        public string Provincia { get; set; }
        public int UbicazioneStazioneRadio { get; set; }
        public bool InserimentoQSOConOrarioAutomatico { get; set; }

        /// <summary>
        /// Error and the indexer implement IDataErrorInfo by returning null for the object and for
        /// every column, so WPF bindings that validate through this interface never see an error.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get { return null; }
        }
    }
}
