/*
 * Shows the GRA members in a grid. On load it reads every EFIscrittoGRA row through DiplomaGRADB
 * into a static collection, binds the grid to that collection and appends the row count to a
 * label. Because the collection is static, every instance of the window shares whatever the last
 * load produced.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using HAMDiploma.Data;
using HAMDiploma.Data.EF;
using DiplomaGRA.Data;
using DiplomaGRA.Data.EF;
using HAMDiploma;
using System.Reflection;

namespace HAMDiploma {
    /// <summary>
    /// Logica di interazione per wdoIscrittiGRA.xaml
    /// </summary>
    public partial class wdoIscrittiGRA:Window {

        private static readonly string mClassName = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name;

        public static System.Collections.ObjectModel.ObservableCollection<DiplomaGRA.Data.EF.EFIscrittoGRA> _IscrittiGRA=new System.Collections.ObjectModel.ObservableCollection<DiplomaGRA.Data.EF.EFIscrittoGRA>();

        public  wdoIscrittiGRA() {
            InitializeComponent();
        }

        private void BtnClick(object sender, RoutedEventArgs e)
        {

        }

        public void CaricaIscrittiGRA(string pCnStr) {
              try {
            Mouse.OverrideCursor = Cursors.Wait;

            // Clearing empties the collection a grid may still be bound to. The next step replaces
            // the reference, so loading must run before ItemsSource is set.
            _IscrittiGRA.Clear();

            using (  DiplomaGRADB lDiplomaGRADB = new DiplomaGRADB(pCnStr)) {

                // The rows are copied while the context is still open, and the new collection
                // outlives the using block.
                _IscrittiGRA = new System.Collections.ObjectModel.ObservableCollection<EFIscrittoGRA>(lDiplomaGRADB.EFIscrittiGRA);
            }

                  Mouse.OverrideCursor = null;
              } catch (Exception ex) {
                  // The cursor is reset on failure as well, so a failed load does not leave the
                  // wait cursor in place.
                  Mouse.OverrideCursor = null;
                  MessageBox.Show(ex.Message);
            }
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loading comes first, because binding before it would attach the grid to the
                // collection that is about to be replaced.
                this.CaricaIscrittiGRA(DiplomaGRAGlobalFields.CnStr);
                this.dgIscrittiGRA.ItemsSource = _IscrittiGRA;
                // Appends a space and the row count to whatever the label already shows, so 12
                // loaded rows add " 12" to its current text.
                this.lblTotIscrittiGRA.Content += " " + _IscrittiGRA.Count;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Button btn = (Button)sender;
                switch (btn.Name)
                {
                    case "btnImportaIscrittiGRA":
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                MessageBox.Show(ex.Message);
            }
        }

        private void Image_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {

        }
    }
}
