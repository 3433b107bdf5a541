/*
 * Main menu window: on load it moves itself to the screen's top-left corner. Its buttons share one
 * click handler that opens the members window according to the button's name. Every handler shows
 * any exception in a message box instead of letting it escape.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using System.Windows.Resources;

namespace HAMDiploma
{
    /// <summary>
    /// Logica di interazione per MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private static readonly string mClassName = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name;

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try {
                //Torniamo alla posizione topleft originale del form..
                this.Top = 0;
                this.Left = 0;
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnClick(object sender, RoutedEventArgs e)
        {
            try {
                Button btn = (Button)sender;
                // Dispatch is by the button's Name, so a button whose name is not listed falls
                // into default, which does nothing.
                switch (btn.Name)
                {
                    case "btnArchivioIscrittiGRA":
                        wdoIscrittiGRA lwdoIscrittiGRA= new wdoIscrittiGRA();
                        // ShowDialog blocks this handler until the members window is closed.
                        lwdoIscrittiGRA.ShowDialog();
                        break;
                    default:
                        break;
                }
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void mnuBtnClick(object sender, RoutedEventArgs e)
        {
            try {
            } catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
