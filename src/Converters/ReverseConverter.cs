/*
 * This WPF value converter negates a bool in both directions. A binding can display the opposite
 * of a flag and write the opposite back to its source. Any input that is not a bool logs a warning
 * and returns null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows;
using Norremex.Converters;

namespace Norremex.Converters
{
    public class ReverseConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // For example, true converts to false and false converts to true, in either direction.
            if (value is bool)
            {
                return !(bool)value;
            }
            // A null input also reaches this path, because the is-bool test fails for null.
            Log.ToConsole(LogMsgType.Warning, "type not match @Norremex.Converters.ReverseConverter.Convert");
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                return !(bool)value;
            }
            Log.ToConsole(LogMsgType.Warning, "type not match @Norremex.Converters.ReverseConverter.ConvertBack");
            return null;
        }
    }
}
