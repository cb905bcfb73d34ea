using System.Windows;

namespace SwsCommonUI.Extensions
{
    public static class WindowExtensions
    {
        /// <summary>
        /// Places the window in the middle of its owner. Unlike WindowStartupLocation, this also
        /// works for a window that is hidden and shown again.
        /// </summary>
        public static void SetToCenterOwner(this Window window, Window owner)
        {
            if (window == null || owner == null)
                return;

            var width = double.IsNaN(window.Width) ? window.ActualWidth : window.Width;
            var height = double.IsNaN(window.Height) ? window.ActualHeight : window.Height;
            window.Left = owner.Left + (owner.ActualWidth - width) / 2;
            window.Top = owner.Top + (owner.ActualHeight - height) / 2;
        }
    }
}
