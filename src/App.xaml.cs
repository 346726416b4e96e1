using System.Windows;

namespace S61
{
    /// <summary>
    /// Starts MainWindow (StartupUri in App.xaml).
    /// </summary>
    public partial class App : Application
    {
    }
}
