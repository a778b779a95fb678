/*
 * Converts a numeric index into an item of a fixed array and back again, for WPF bindings where a
 * number selects one of several displayed values.
 */
namespace Norremex.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class SwitchConverter : IValueConverter
    {
        private object[] Item;

        public SwitchConverter(object[] Item)
        {
            this.Item = Item;
        }

        /// <summary>
        /// int, float and double values are truncated to an index, so 1.7 picks Item[1]. An index
        /// outside the array throws, and any other type is logged and gives null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int)
            {
                return this.Item[(int) value];
            }
            if (value is float)
            {
                return this.Item[(int) ((float) value)];
            }
            if (value is double)
            {
                return this.Item[(int) ((double) value)];
            }
            Log.ToConsole(LogMsgType.Warning, "Norremex.Converters.SwitchConverter.Convert: Error values type");
            return null;
        }

        /// <summary>
        /// Searches the whole array without stopping, so with duplicates the last match wins; -1
        /// means no match. The index is returned as a float or double when the target type asks for
        /// one: with Item {"Off", "On"} and "On" bound to a double target, the result is 1.0.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int index = -1;
            for (int i = 0; i < this.Item.Length; i++)
            {
                if (this.Item[i].Equals(value))
                {
                    index = i;
                }
            }
            if (targetType.Equals(typeof(float)))
            {
                return (float) index;
            }
            if (targetType.Equals(typeof(double)))
            {
                return (double) index;
            }
            return index;
        }
    }
}
