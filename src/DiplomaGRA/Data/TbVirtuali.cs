/*
 * Keeps an in-memory observable copy of the EFIscrittiGRA table, which CaricaIscrittiGRA reloads
 * from the database named by a connection string.
 */
using DiplomaGRA.Data.EF;
using Glasp40.Base.Logger;
using Glasp40.UI.WPF.Messages;
using System;
using System.Collections.ObjectModel;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Windows.Input;

namespace DiplomaGRA.Data
{
    public static class TbVirtuali
    {
        #region Campi

        /// <summary>
        /// A single static instance for the whole process; loading only mutates it and never
        /// replaces it, so bindings made once keep tracking it.
        /// </summary>
        public static ObservableCollection<EFIscrittoGRA> _IscrittiGRA = new ObservableCollection<EFIscrittoGRA>();
        #endregion

        #region Member
        /// <summary>
        /// Carica la tabella degl'iscritti sul gra
        /// </summary>
        /// <param name="pCnStr"></param>
        public static void CaricaIscrittiGRA(string pCnStr)
        {
            try
            {
                // The wait cursor is reset on both the normal and the error path. On error the
                // collection can be left partly filled, and the exception is logged and shown
                // rather than passed to the caller.
                Mouse.OverrideCursor = Cursors.Wait;
                // Clears and refills the same collection, so a grid bound to it shows the new rows.
                _IscrittiGRA.Clear();

                using (DiplomaGRADB dbDiplomaGRA = new DiplomaGRADB(pCnStr))
                {
                    var query = from iscr in dbDiplomaGRA.EFIscrittiGRA
                                select iscr;

                    foreach (EFIscrittoGRA iscr in query)
                    {
                        _IscrittiGRA.Add(iscr);
                    }
                }
                Mouse.OverrideCursor = null;

            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                EventLogger.SendMsg(ex);
                Warnings.Errore(ex);
            }
        }
        #endregion
    }
}
