/*
 * Maps one row of TbIscrittiGRA to a member record keyed by IDIscrittoGRA; its IDataErrorInfo
 * members return null, so no record or column ever shows a validation error.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DiplomaGRA.Data.EF
{
    /// <summary>
    /// A member of the G.R.A., as the import of the members' list stores it.
    /// </summary>
    [Table("TbIscrittiGRA")]
    public class EFIscrittoGRA : IDataErrorInfo
    {
        [Key]
        public int IDIscrittoGRA { get; set; }
        public string NumeroGRA { get; set; }
        public string Call { get; set; }
        public string Nome { get; set; }
        public string QTH { get; set; }
        /// <summary>
        /// Left null when the imported date field reads "DATA".
        /// </summary>
        public DateTime? DataInserimento { get; set; }
        /// <summary>
        /// The import stores only the first character of the type field.
        /// </summary>
        public string TipoIscrittoGRA { get; set; }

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
