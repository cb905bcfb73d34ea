/*
 * Code-behind for the rules list: a row double-click asks the view model to open the editor, and a
 * new selection is scrolled into view and focused.
 */
using System.Windows.Controls;
using System.Windows.Input;
using SwsRulesUI.ViewModels;

namespace SwsRulesUI.Views
{
    /// <summary>
    /// Логика взаимодействия для SwsRulesEditorControl.xaml
    /// </summary>
    public partial class SwsRulesEditorControl : UserControl
    {
        public SwsRulesEditorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing when the DataContext is not a SwsRulesEditorViewModel.
        /// </summary>
        private void Row_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            (DataContext as SwsRulesEditorViewModel)?.OpenEditorFromView();
        }

        private void RulesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first added item is scrolled to; a null or empty AddedItems skips both
            // steps.
            if (e.AddedItems?.Count > 0)
            {
                (sender as DataGrid)?.ScrollIntoView(e.AddedItems[0]);
                (sender as DataGrid)?.Focus();
            }
        }
    }
}
