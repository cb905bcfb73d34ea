using System.Windows;

namespace SandboxUI.Views
{
    /// <summary>
    /// The main window; its DataContext is the app's view model (ISwsAppViewModel).
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
