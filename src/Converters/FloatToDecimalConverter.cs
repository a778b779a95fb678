using System;
using System.Linq;
using System.Windows.Data;

namespace Norremex.Converters
{
    /// <summary>
    /// Converts from float to Rounded Decimal Values.
    /// </summary>
    public class FloatToDecimalConverter : IValueConverter
    {
        /// <summary>
        /// Decimal Places that should be rounded to.
        /// </summary>
        private int DecimalPlaces;
        
        /// <summary>
        /// Assumes 0 decimal places.
        /// </summary>
        public FloatToDecimalConverter() : this(0) { }

        /// <summary>
        /// Assigns the number of decimal places to round to.
        /// </summary>
        /// <param name="DecimalPlaces">Decimal Places that should be rounded to.</param>
        public FloatToDecimalConverter(int DecimalPlaces)
        {
            // Math.Round accepts only 0 to 15 places; any other value throws when Convert runs,
            // not here.
            this.DecimalPlaces = DecimalPlaces;
        }
        #region IValueConverter Members
        /// <summary>
        /// Converts the number from float to rounded decimal values.
        /// </summary>
        /// <param name="value">Value to be converted.</param>
        /// <param name="targetType">Type that we're converting to.</param>
        /// <param name="parameter">Additional parameters passed. Currently does nothing.</param>
        /// <param name="culture">culture of the user. Currently does nothing.</param>
        /// <returns>Converted Decimal value</returns>
        public object Convert(object value, Type targetType, 
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing needs a boxed float exactly; a boxed double, a boxed int or null throws
            // instead of converting.
            float num = (float)value;
            // The float is widened before rounding, so its binary error survives: 2.675f is about
            // 2.67499995 and gives 2.67 at two places. Midpoints round to even, so 2.5 gives 2 at
            // zero places.
            return new decimal(Math.Round((double)num, DecimalPlaces));
        }

        /// <summary>
        /// Converts the number from rounded decimal to float values.
        /// </summary>
        /// <param name="value">Value to be converted.</param>
        /// <param name="targetType">Type that we're converting to.</param>
        /// <param name="parameter">Additional parameters passed. Currently does nothing.</param>
        /// <param name="culture">culture of the user. Currently does nothing.</param>
        /// <returns>Converted float value</returns>
        public object ConvertBack(object value, Type targetType, 
            object parameter, System.Globalization.CultureInfo culture)
        {
            decimal num = (decimal)value;
            return decimal.ToSingle(num);
        }
        #endregion
    }
}
