namespace DiplomaGRA
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using DiplomaGRA.Data;
    using DiplomaGRA.Data.EF;
    using Glasp40.Base;
    using Glasp40.Base.Logger;
    using Glasp40.UI.WPF.Messages;
    using Microsoft.Win32;

    public partial class wdoIscrittiGRA : Window
    {
        #region .:: Costruttore ::.

        public wdoIscrittiGRA()
        {
            InitializeComponent();
        }

        #endregion

        #region ::: Eventi :::

        #region ::: specifici :::

         #region ::: Buttons :::

         private void BtnClick(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        #region ::: Window :::

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try {
                dgIscrittiGRA.ItemsSource = TbVirtuali._IscrittiGRA;
                // The count is appended to the label's current text, so each load adds another
                // number after "Totale iscritti:".
                lblTotIscrittiGRA.Content = lblTotIscrittiGRA.Content + " " + TbVirtuali._IscrittiGRA.Count ;
            }
            catch (Exception ex) {
                EventLogger.SendMsg(ex);
                Warnings.Errore(ex);
            }
        }

        #endregion

        #endregion

        #endregion

        #region ::: Metodi :::
        public static void CaricaIscrittiGRA(string pCnStr)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                EventLogger.SendMsg(ex);
                Warnings.Errore(ex);
            }
        }

        /// <summary>
        /// Reads every line of the file, splits each on the separator and returns a DataTable with
        /// one unnamed column per field of the widest line. Shorter lines fill only their leading
        /// columns; an empty file gives a table with no columns and no rows.
        /// </summary>
        public static DataTable ReadFromCsv(string fileName, char separator)
        {

            //Verify that file exists
            DataTable dtbResult = null;
            // A null, empty or nonexistent path raises FileNotFoundException instead of returning
            // null.
            if (fileName != null && !fileName.Equals(string.Empty) && System.IO.File.Exists(fileName))
            {
                try
                {
                    //Instantiate a Fileinfo object with the specified file path
                    System.IO.FileInfo fi = new System.IO.FileInfo(fileName);

                    //Get the file name
                    string strTbNmae = fi.Name;

                    //Initiate a list to store the entire 
                    List<string> listContents = new List<string>();
                    //Instantiate a StreamReader in order to read the data from the specified csv file
                    System.IO.StreamReader srReader = new System.IO.StreamReader(fileName);
                    //Carry out a loop to read the all lines from the csv file
                    string strLine = srReader.ReadLine();
                    while (strLine != null)
                    {
                        //Store the data into list
                        listContents.Add(strLine);
                        strLine = srReader.ReadLine();
                    }
                    //Close StreamReader
                    srReader.Close();

                    //Initiate a list to store the fields in each line of CSV and calculate the 
                    List<string[]> listFieldsInEachLine = new List<string[]>();
                    int intMaxFieldNumberInEachLine = 0;
                    string[] strFields;
                    foreach (string strDataLine in listContents)
                    {
                        strFields = strDataLine.Split(separator);
                        if (strFields.Length > intMaxFieldNumberInEachLine)
                        {
                            intMaxFieldNumberInEachLine = strFields.Length;
                        }
                        listFieldsInEachLine.Add(strFields);
                    }

                    //Instantiate a new DataTable Object
                    dtbResult = new DataTable(strTbNmae);
                    //Add columns into the DataTable
                    for (int i = 0; i < intMaxFieldNumberInEachLine; i++)
                    {
                        dtbResult.Columns.Add(new DataColumn());
                    }

                    foreach (string[] strRowFields in listFieldsInEachLine)
                    {
                        // Each string array fills the columns in order, so a line with three
                        // fields sets only the first three columns.
                        dtbResult.Rows.Add(strRowFields);
                    }
                    dtbResult.AcceptChanges();
                }
                catch
                {
                    // Any failure while reading or building the table is rethrown as a general
                    // exception that does not keep the original as its inner exception.
                    throw new Exception("Error in ReadFromCsv: IO error.");
                }
            }
            else
            {
                throw new System.IO.FileNotFoundException("Error in ReadFromCsv: the file path could not be found.");
            }
            return dtbResult;
        }

        /// <summary>
        /// Same reading and splitting as ReadFromCsv, but the raw field arrays are returned one per
        /// line, so lines may differ in length and callers must check Length before indexing.
        /// </summary>
        public static List<string[]> ReadFromCsvToList(string fileName, char separator)
        {

            //Verify that file exists
            List<string[]> listFieldsInEachLine = new List<string[]>();
            if (fileName != null && !fileName.Equals(string.Empty) && System.IO.File.Exists(fileName))
            {
                try
                {
                    //Initiate a list to store the entire 
                    List<string> listContents = new List<string>();
                    //Instantiate a StreamReader in order to read the data from the specified csv file
                    System.IO.StreamReader srReader = new System.IO.StreamReader(fileName);
                    //Carry out a loop to read the all lines from the csv file
                    string strLine = srReader.ReadLine();
                    while (strLine != null)
                    {
                        //Store the data into list
                        listContents.Add(strLine);
                        strLine = srReader.ReadLine();
                    }
                    //Close StreamReader
                    srReader.Close();
                    //Store the fields in each line of CSV
                    foreach (string strDataLine in listContents)
                    {
                        // Split keeps empty fields, so "a;;b" gives three entries and a trailing
                        // separator adds an empty last field.
                        listFieldsInEachLine.Add(strDataLine.Split(separator));
                    }
                }
                catch
                {
                    throw new Exception("Error in ReadFromCsv: IO error.");
                }
            }
            else
            {
                throw new System.IO.FileNotFoundException("Error in ReadFromCsv: the file path could not be found.");
            }
            return listFieldsInEachLine;
        }

        #endregion

        #region ::: Bottoni :::

        #region ::: Toolbar :::

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Button btn = (Button)sender;
                switch (btn.Name)
                {
                    case "btnImportaIscritti":
                        OpenFileDialog dlg = new OpenFileDialog();

                        // The dialog filter offers .vdb5 files, yet the chosen file is parsed as
                        // semicolon-separated text.
                        dlg.DefaultExt = ".vdb5";
                        dlg.Filter = "DB DiplomaGRA (.vdb5)|*.vdb5";

                        if (dlg.ShowDialog() == true)
                        {
                            string strNomeFile = dlg.FileName;
                            // The file is read completely before the cursor changes and before any
                            // row is removed, so a missing or unreadable file leaves the table as
                            // it was.
                            List<string[]> tb = ReadFromCsvToList(strNomeFile, ';');
                            Mouse.OverrideCursor = Cursors.Wait;
                            // The grid's collection is emptied before the database work starts; if
                            // the import then fails, the catch below shows the members again.
                            TbVirtuali._IscrittiGRA.Clear();
                            using (DiplomaGRADB context = new DiplomaGRADB(DiplomaGRASettings.CnStringDBDiplomaGRA))
                            // Committed only after the last row: a failure keeps the old members.
                            using (DbContextTransaction transazione = context.Database.BeginTransaction())
                            {
                                // prima pulisce la tabella
                                foreach (EFIscrittoGRA itm in context.EFIscrittiGRA)
                                {
                                    context.EFIscrittiGRA.Remove(itm);
                                }
                                context.SaveChanges();

                                foreach (string[] row in tb)
                                {
                                    // Only rows with exactly six or seven fields are imported;
                                    // lines with any other field count, including blank lines, are
                                    // skipped silently.
                                    if (row.Length == 6)
                                    {
                                        //inserisco nel DB
                                        if (row[0] == "GRA")
                                        {
                                            continue;
                                        }
                                        EFIscrittoGRA itm = new EFIscrittoGRA();
                                        itm.NumeroGRA = row[0];
                                        itm.Call = row[1];
                                        itm.Nome = row[2];
                                        itm.QTH = row[3];
                                        // A row whose date field is "DATA" is stored without a
                                        // date.
                                        if (row[4] != "DATA")
                                        {
                                            // row[4] is read as yyyyMMdd: "20130415" becomes
                                            // "2013/04/15" before parsing. A field shorter than
                                            // eight characters throws, which ends the whole import
                                            // in the catch below and undoes it.
                                            itm.DataInserimento = DateTime.Parse(row[4].Substring(0, 4) + "/" + row[4].Substring(4, 2) + "/" + row[4].Substring(6, 2));
                                        }
                                        itm.TipoIscrittoGRA = row[5].Substring(0, 1);
                                        context.EFIscrittiGRA.Add(itm);
                                        context.SaveChanges();
                                        continue;

                                    }

                                    if (row.Length == 7)
                                    {
                                        //inserisco nel DB
                                        if (row[0] == "GRA")
                                        {
                                            continue;
                                        }
                                        EFIscrittoGRA itm = new EFIscrittoGRA();
                                        itm.NumeroGRA = row[0];
                                        itm.Call = row[1];
                                        itm.Nome = row[2];
                                        itm.QTH = row[3];
                                        if (row[4] != "DATA")
                                        {
                                            itm.DataInserimento = DateTime.Parse(row[4].Substring(0, 4) + "/" + row[4].Substring(4, 2) + "/" + row[4].Substring(6, 2));
                                        }
                                        // When the seven-field layout has a valid date in row[5],
                                        // it overwrites the one taken from row[4], so the later
                                        // column wins.
                                        if (row[5] != "DATA")
                                        {
                                            itm.DataInserimento = DateTime.Parse(row[5].Substring(0, 4) + "/" + row[5].Substring(4, 2) + "/" + row[5].Substring(6, 2));
                                        }
                                        // Only the first character of the member type is kept; an
                                        // empty type field throws.
                                        itm.TipoIscrittoGRA = row[6].Substring(0, 1);
                                        context.EFIscrittiGRA.Add(itm);
                                        context.SaveChanges();

                                    }
                                }
                                transazione.Commit();
                            }
                            Mouse.OverrideCursor = null;

                            // The imported members, in the list and its total.
                            TbVirtuali.CaricaIscrittiGRA(DiplomaGRASettings.CnStringDBDiplomaGRA);
                            lblTotIscrittiGRA.Content = "Totale iscritti: " + TbVirtuali._IscrittiGRA.Count;
                        }

                        break;
                    default:
                        break;

                }


            }
            catch (Exception ex)
            {
                // Resets the wait cursor on failure, since the normal reset after the import is
                // skipped when an exception is thrown.
                Mouse.OverrideCursor = null;
                EventLogger.SendMsg(ex);
                Warnings.Errore(ex);
                // The members that the database holds, which a failed import leaves as they were.
                TbVirtuali.CaricaIscrittiGRA(DiplomaGRASettings.CnStringDBDiplomaGRA);
            }

        }

        #endregion

        #endregion

        private void Image_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
        }
   }
}
