using System.Windows;

namespace WpfExample
{
    /// <summary>
    /// Opens the main window through PrivaraWindow.Show (a StartupUri would call Window.Show and skip
    /// the window stack).
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            var mainWindow = new MainWindow();
            MainWindow = mainWindow;
            mainWindow.Show();
        }
    }
}
