/*
 * Formats a float or double with the number of decimal places given by an int second value, so
 * 3.14159 with 2 gives "3.14". ConvertBack parses a string back into a single double.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Norremex.Converters
{
    public class DecimalToStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Any other pair of types yields an empty string instead of throwing.
            if (!(values[0] is float || values[0] is double) || !(values[1] is int))
                return "";

            int decimalPlaces = (int)values[1];

            return String.Format("{0:F" + decimalPlaces + "}", values);
        }

        public object[] ConvertBack(object value, Type[] targetType,
                object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is string))
                return new object[] { 0 };

            var data = (string)value;

            return new object[] { System.Convert.ToDouble(data) };
        }
    }
}
