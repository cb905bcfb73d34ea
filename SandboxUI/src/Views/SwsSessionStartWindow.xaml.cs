using System.Windows;

namespace SandboxUI.Views
{
    /// <summary>
    /// The start of a program in a new session; its DataContext is the sessions page, which shows
    /// it as a dialog.
    /// </summary>
    public partial class SwsSessionStartWindow : Window
    {
        public SwsSessionStartWindow()
        {
            InitializeComponent();
        }
    }
}
