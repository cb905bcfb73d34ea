using System.ComponentModel;
using System.Windows;
using SandboxUI.ViewModels;

namespace SandboxUI.Views
{
    /// <summary>
    /// The dialog of a new rule group. The rules page shows it again and again and hides it, so
    /// closing it counts as Cancel.
    /// </summary>
    public partial class SwsRulesAddNewGroupControl : Window
    {
        public SwsRulesAddNewGroupControl()
        {
            InitializeComponent();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            (DataContext as SwsRulesAddNewGroupViewModel)?.CancelCreationCommand.Execute(null);
        }
    }
}
