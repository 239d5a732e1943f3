/*
 * Code-behind for the main window. It takes the Main view model from the DataContext, starts PLC
 * communication, forwards the load and send buttons to that view model, and asks for confirmation
 * before closing.
 */
using JCoaterAPIBridge.Configuration;
using JCoaterAPIBridge.PLC;
using JCoaterAPIBridge.Programs;
using System.ComponentModel;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;

namespace JCoaterAPIBridge.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        

        private readonly Main _backend;

        public MainWindow()
        {
            InitializeComponent();

            // Registration makes code page 1251 available to WebAPIClient.RemoveDiacritics. It
            // runs before Initialize, so the provider is already there when a PLC request reaches
            // the web client.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            // The cast relies on InitializeComponent having set DataContext to a Main. A null
            // DataContext makes the next line throw.
            _backend = (Main)DataContext;
            _backend.Initialize();
        }

        private async void GetDataFromApiAsync(object sender, RoutedEventArgs e)
        {
            // Only loads the recipe. Sending is a separate button, and the PLC request bit is not
            // touched here.
            await _backend.LoadRecipeAsync(orderNoTextBox.Text, operationNoTextBox.Text);
        }

        private void SendRecipeToPlc(object sender, RoutedEventArgs e)
        {
            _backend.SendResultToPlc();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Setup the message box.
            MessageBoxResult result = MessageBox.Show("Skutečně si přejete aplikaci ukončit?", "Ukončení aplikace", MessageBoxButton.YesNo, MessageBoxImage.Question);
            // Choosing No cancels the close. Any other answer lets the window close.
            if (result == MessageBoxResult.No)
                e.Cancel = true;
            else
                e.Cancel = false;
        }
    }
}
