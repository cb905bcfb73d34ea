using System.Windows.Controls;

namespace SwsEventsUI.Views
{
    /// <summary>
    /// The logs page; 003's template for SwsLogsViewModel shows it.
    /// </summary>
    public partial class SwsLogsView : UserControl
    {
        public SwsLogsView()
        {
            InitializeComponent();
        }
    }
}
