/*
 * Settings window: on load it fills two text boxes from the static DiplomaGRASettings; on Save it
 * writes both boxes back to those properties, saves them and closes; on Cancel it closes without
 * touching the settings. An exception in either handler is logged through EventLogger and then
 * shown to the user. After a failed save the window stays open, but the in-memory properties
 * already hold the new values.
 */
using Glasp40.Base.Logger;
using Glasp40.UI.WPF.Messages;
using System;
using System.Windows;
using System.Windows.Controls;

namespace DiplomaGRA
{
    /// <summary>
    /// Shows and saves the database path and the language (DiplomaGRASettings).
    /// </summary>
    public partial class wdoSetting : Window
    {
        public wdoSetting()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                txtPercorsoDb.Text = DiplomaGRASettings.PercorsoDbDiplomaGRA;
                txtLanguage.Text = DiplomaGRASettings.Language;
            }
            catch (Exception ex)
            {
                EventLogger.SendMsg(ex);
                Warnings.Errore(ex);
            }
        }

        /// <summary>
        /// Dispatches on the button's x:Name.
        /// </summary>
        private void BtnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Button oButton = (Button)sender;
                // Both buttons share this handler. If a button is renamed in XAML, its clicks fall
                // to default and do nothing.
                switch (oButton.Name)
                {
                    case "btnSalva":
                        DiplomaGRASettings.PercorsoDbDiplomaGRA = txtPercorsoDb.Text;
                        DiplomaGRASettings.Language = txtLanguage.Text;
                        // The database path is a workstation setting, written only with pIsAdmin.
                        DiplomaGRASettings.SaveSettings(true);
                        this.Close();
                        break;

                    case "btnAnnulla":
                        this.Close();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                EventLogger.SendMsg(ex);
                Warnings.Errore(ex);
            }
        }
    }
}
