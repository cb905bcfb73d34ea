/*
 * Converts a raw action byte into a display text taken from the localized resources, so that a WPF
 * binding can show it in the events list. The top bit is masked off first, so an action reads the
 * same with or without that flag. Conversion runs one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using SwsConstantsCLI;
using SwsEventsUI.Properties;

namespace SwsEventsUI.Converters
{
    public class ActionEnumConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast needs a boxed byte: a boxed int or a null value throws, and the
            // catch below turns that into an empty text.
            try
            {
                // Обнуляем старший бит, которым кодируется успешность выполнения
                var actionValue = (byte)value & SwsConstants.C_SWS_ACTION_MAX_VALUE;
                switch (actionValue)
                {
                    case SwsConstants.C_SWS_ACTION_ALLOW:
                        return Resources.ActionAllowText; // "разрешено";
                    case SwsConstants.C_SWS_ACTION_VIRTUALIZE:
                        return Resources.ActionVirtualizeText; // "виртуализовано";
                    case SwsConstants.C_SWS_ACTION_DENY:
                        return Resources.ActionDenyText; // "запрещено";
                    case SwsConstants.C_SWS_ACTION_TERMINATE:
                        return Resources.ActionTerminateText; // "процесс будет завершён";
                    case SwsConstants.C_SWS_ACTION_NOTIFY:
                        return Resources.ActionNotifyText; // "требуется согласование";
                    // Any masked value that is not one of the five known action constants shows as
                    // an empty cell rather than a number.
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
            // Bindings that use this converter must be one-way, because converting back always
            // throws.
            throw new NotSupportedException();
        }
    }
}
