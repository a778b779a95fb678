/*
 * Converts a numeric -1 to true and any other value to false. ConvertBack turns true into -1 and
 * false into 1.
 */
using System;
using System.Windows.Data;

namespace Norremex.Converters
{
    public class DirToBoolConverter : IValueConverter
    {
        private enum TType : byte
        {
            typeShort = 0,
            typeDouble = 1,
        }

        /// <summary>
        /// Per-instance state. ConvertBack returns the type of the most recent Convert input, and
        /// every binding that shares one converter instance shares this state. Before any Convert
        /// call it is double.
        /// </summary>
        private TType type = TType.typeDouble;
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is short)
            {
                type = TType.typeShort;
                return (short)value == -1;
            }
            else if (value is double)
            {
                type = TType.typeDouble;
                return (double)value == -1;
            }
            // Inputs of any other type, including null, yield false and leave the remembered type
            // unchanged.
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A bool maps back to -1 or 1 in the remembered type. A non-bool value yields short 1
            // whatever the remembered type.
            if (value is bool)
            {
                if (type == TType.typeShort)
                    return (bool)value ? (Object)(short)(-1) : (Object)(short)1;
                else
                    return (bool)value ? (Object)(-1.0) : (Object)(1.0);
            }
            else
                return (short)1;
        }
    }
}
