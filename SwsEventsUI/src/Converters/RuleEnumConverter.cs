/*
 * Shows a RuleType value as its member name through Enum.GetName. A value with no matching member
 * yields null, and because there is no catch, the exceptions Enum.GetName throws reach the
 * binding.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using SwsCommon.Models;

namespace SwsEventsUI.Converters
{
    public class RuleEnumConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Enum.GetName(typeof(RuleType), value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
