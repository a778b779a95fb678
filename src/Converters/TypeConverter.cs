using System;
using System.Windows.Data;

namespace Norremex.Converters
{
    /// <summary>
    /// Shows a number as a double, the type of the list items' values, and converts a selection
    /// back to the source's own type: a byte source and its list, as PitchAdj and CyclicTrim.
    /// </summary>
    public class TypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;
            return System.Convert.ToDouble(value);
        }

        /// <summary>
        /// No selection leaves the source as it is.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return Binding.DoNothing;
            return System.Convert.ChangeType(value, targetType);
        }
    }
}
