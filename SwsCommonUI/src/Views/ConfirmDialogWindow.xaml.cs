using System.ComponentModel;
using System.Windows;
using SwsCommonUI.ViewModels;

namespace SwsCommonUI.Views
{
    /// <summary>
    /// Shown again and again by its owner, so closing it counts as Cancel and only hides it.
    /// </summary>
    public partial class ConfirmDialogWindow : Window
    {
        public ConfirmDialogWindow()
        {
            InitializeComponent();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            (DataContext as ConfirmDialogViewModel)?.CancelCommand.Execute(null);
        }
    }
}
