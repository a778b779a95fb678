/*
 * Converts a float binding source to a double rounded to a fixed number of decimal places, and
 * converts doubles back to floats.
 */
using System;
using System.Windows.Data;

namespace Norremex.Converters
{
    /// <summary>
    /// 浮點數轉成指定小數位數的double
    /// </summary>
    public class FloatToDoubleConverter : IValueConverter
    {
        private int DecimalPlaces;

        public FloatToDoubleConverter()
            : this(0)
        {
        }
		
		/// <param name="DecimalPlaces">double的小數位數</param>
        public FloatToDoubleConverter(int DecimalPlaces)
        {
            this.DecimalPlaces = DecimalPlaces;
        }
		
		/// <param name="value">float</param>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            float tmp = (float)value;
            // Going through decimal keeps the float's shown digits rather than its binary tail, so
            // 3.14159f becomes 3.14159. The value is then rounded to even at DecimalPlaces: with 2
            // places, 3.14159 gives 3.14 and 2.125 gives 2.12.
            return Math.Round(System.Convert.ToDouble((decimal)tmp), DecimalPlaces);
        }
		
		/// <param name="value">double</param>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double tmp = (double)value;
            return System.Convert.ToSingle((decimal)tmp);
        }
    }
}
