using System.Windows.Controls;

namespace SwsEventsUI.Views
{
    public partial class SwsEventsOfSessionView : UserControl
    {
        public SwsEventsOfSessionView()
        {
            InitializeComponent();
        }
    }
}
