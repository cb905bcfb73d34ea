/*
 * Code-behind for the rule action table control; its handler passes mouse wheel input from the
 * data grid on to the enclosing element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SwsRulesUI.Views
{
    /// <summary>
    /// Логика взаимодействия для SwsRuleActionTableControl.xaml
    /// </summary>
    public partial class SwsRuleActionTableControl : UserControl
    {
        public SwsRuleActionTableControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-raising the input as a fresh MouseWheel event on the parent lets the wheel bubble
        /// onward instead of stopping at the grid; an event that is already handled is left alone.
        /// </summary>
        private void DataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            if (!(sender is Control control))
            {
                return;
            }

            // Marking the original event handled stops the grid from scrolling itself; with no
            // UIElement parent, the wheel input is simply dropped.
            e.Handled = true;

            var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = MouseWheelEvent,
                Source = control
            };
            (control.Parent as UIElement)?.RaiseEvent(eventArg);
        }
    }
}
