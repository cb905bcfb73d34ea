using System;
using System.Globalization;
using System.Windows.Data;
using SwsEventsUI.Properties;

namespace SwsEventsUI.Converters
{
    public class ActionEnumConverter : IValueConverter
    {
        /// <summary>
        /// Maps an action byte to its display text; a value that is not a byte makes the cast throw
        /// and yields an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Обнуляем старший бит, которым кодируется успешность выполнения
                var actionValue = ((byte)value) & 0b0111_1111;
                switch (actionValue)
                {
                    case 0: // SBORKA_ALLOW = 0,
                        return Resources.ActionAllowText; // "разрешено";
                    case 1: // SBORKA_VIRTUALIZE = 1,
                        return Resources.ActionVirtualizeText; // "виртуализовано";
                    case 2: // SBORKA_DENY = 2,
                        return Resources.ActionDenyText; // "запрещено";
                    case 3: // SBORKA_TERMINATE = 3,
                        return Resources.ActionTerminateText; // "процесс будет завершён";
                    case 4: // SBORKA_NOTIFY = 4
                        return Resources.ActionNotifyText; // "требуется согласование";
                    // Codes above 4 have no text and show as blank.
                    default:
                        return string.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
