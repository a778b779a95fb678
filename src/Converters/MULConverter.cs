/*
 * Multiplies the first two bound values as doubles. Each value may be a short, int or double, and
 * any other type, including null, counts as 0.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Norremex.Converters
{
    public class MULConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double v0;
            double v1;
            // Expects at least two values. For example, short 3 and double 2.5 give 7.5, while a
            // string and 4 give 0.
            if (values[0] is short) v0 = (short)values[0];
            else if (values[0] is int) v0 = (int)values[0];
            else if (values[0] is double) v0 = (double)values[0];
            else v0 = 0;
            if (values[1] is short) v1 = (short)values[1];
            else if (values[1] is int) v1 = (int)values[1];
            else if (values[1] is double) v1 = (double)values[1];
            else v1 = 0;

            return v0 * v1;
        }

        /// <summary>
        /// Returns fixed values whatever the input.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { false, 0, 0 };
        }
    }
}
