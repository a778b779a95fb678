/*
 * Shows an element only while a value lies outside a range; the first three bound values are the
 * value, the minimum and the maximum.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Norremex.Converters
{
    public class VisibilityNotBetween : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Get parameters
            if (!(values[0] is double && values[1] is double && values[2] is double))
                return Visibility.Collapsed;

            double value = (double)values[0];
            double min = (double)values[1];
            double max = (double)values[2];

            // Bounds are inclusive: with min 0 and max 10, a value of 10 gives Hidden and 10.5
            // gives Visible. Hidden keeps its layout space, unlike the Collapsed returned when any
            // input is not a double.
            if (value < min || value > max)
                return Visibility.Visible;

            return Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { 0.0, 0.0, 0.0 };
        }

    }
}
