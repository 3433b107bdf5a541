// Stand-in for the Glasp40 library (Glasp40.UI.WPF): only the members that the program calls.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Glasp40.UI.WPF.Messages
{
    public static class Warnings
    {
        public static void Errore(Exception pEx)
        {
            MessageBox.Show(pEx.Message, "Errore", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}

namespace Glasp40.UI.WPF.WindowsPa
{
    /// <summary>
    /// Shows the version, the program's and the library's names, the credit text and the author.
    /// </summary>
    public class AboutDialog : Window
    {
        public AboutDialog(Version pVersion, string pNomeProgramma, string pNomeLibreria, string pCredit, string pAutore)
        {
            Title = pNomeProgramma;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            Button btnOk = new Button { Content = "OK", IsDefault = true, IsCancel = true, Width = 80, Margin = new Thickness(0, 10, 0, 0) };
            StackPanel panel = new StackPanel { Margin = new Thickness(15) };
            panel.Children.Add(new TextBlock { Text = pNomeProgramma + " " + pVersion, FontWeight = FontWeights.Bold });
            panel.Children.Add(new TextBlock { Text = pNomeLibreria });
            panel.Children.Add(new TextBlock { Text = pCredit, Margin = new Thickness(0, 10, 0, 0) });
            panel.Children.Add(new TextBlock { Text = pAutore });
            panel.Children.Add(btnOk);
            Content = panel;
        }
    }
}

namespace Glasp40.UI.WPF.Controls
{
    /// <summary>
    /// A tab whose header shows its content followed by a close button, which raises CloseTab.
    /// </summary>
    public class MyTabItem : TabItem
    {
        public string TabUniqueID { get; set; }

        public event RoutedEventHandler CloseTab;

        public MyTabItem()
        {
            FrameworkElementFactory header = new FrameworkElementFactory(typeof(StackPanel));
            header.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            FrameworkElementFactory testo = new FrameworkElementFactory(typeof(ContentPresenter));
            testo.SetBinding(ContentPresenter.ContentProperty, new Binding());
            header.AppendChild(testo);

            FrameworkElementFactory chiudi = new FrameworkElementFactory(typeof(Button));
            chiudi.SetValue(ContentControl.ContentProperty, "x");
            chiudi.SetValue(FrameworkElement.MarginProperty, new Thickness(5, 0, 0, 0));
            chiudi.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((sender, e) => CloseTab?.Invoke(this, e)));
            header.AppendChild(chiudi);

            HeaderTemplate = new DataTemplate { VisualTree = header };
        }
    }
}
