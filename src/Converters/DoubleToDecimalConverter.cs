/*
 * Rounds a double source to a fixed number of decimal places for display as a decimal, and turns a
 * decimal back into a double.
 */
using System;
using System.Windows.Data;

namespace Norremex.Converters
{
    /// <summary>
    /// double轉成指定小數位數的decimal
    /// </summary>
    public class DoubleToDecimalConverter : IValueConverter
    {
        private int DecimalPlaces;

        /// <param name="DecimalPlaces">decimal的小數位數</param>
        public DoubleToDecimalConverter(int DecimalPlaces)
        {
            this.DecimalPlaces = DecimalPlaces;
        }

        /// <param name="value">double</param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The double becomes a decimal first and is then rounded half to even: with 2 places,
            // 1.005 gives 1.00 and 1.015 gives 1.02.
            return Math.Round(System.Convert.ToDecimal(value), DecimalPlaces);
        }

        /// <param name="value">decimal</param>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Convert.ToDouble(value);
        }
    }
}
