/*
 * Code-behind for the rule editor window; it lets the user drag the window by pressing the left
 * mouse button on it.
 */
using System.Windows;
using System.Windows.Input;

namespace SwsRulesUI.Views
{
    /// <summary>
    /// Логика взаимодействия для SwsSelectedRuleEditorWindow.xaml
    /// </summary>
    public partial class SwsSelectedRuleEditorWindow : Window
    {
        public SwsSelectedRuleEditorWindow()
        {
            InitializeComponent();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, so other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }
    }
}
