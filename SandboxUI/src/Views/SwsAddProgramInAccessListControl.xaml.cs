using System.Windows;

namespace SandboxUI.Views
{
    /// <summary>
    /// The dialog that adds a program to an access list.
    /// </summary>
    public partial class SwsAddProgramInAccessListControl : Window
    {
        public SwsAddProgramInAccessListControl()
        {
            InitializeComponent();
        }
    }
}
