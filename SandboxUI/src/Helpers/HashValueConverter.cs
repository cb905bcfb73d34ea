using System;
using System.Globalization;
using System.Windows.Data;

namespace SandboxUI.Helpers;

/// <summary>
/// Shows a hash as lowercase hex with no separators, as the add dialog shows it.
/// </summary>
public class HashValueConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
        value is byte[] hashValue ? BitConverter.ToString(hashValue).Replace("-", string.Empty).ToLower() : null;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
