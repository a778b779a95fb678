/*
 * Picks one of several bound values using an index taken from the first bound value, for a
 * multi-binding whose later bindings hold the choices.
 */
using System;
using System.Windows.Data;

namespace Norremex.Converters
{
    public class StringSwitchConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int index = 0;
            // A bool maps to 0 or 1, and a float or double truncates toward zero, so 2.7 picks
            // index 2; any other type logs an error and yields the text NULL.
            if (values[0] is bool)
                index = ((bool)values[0]) ? 1 : 0;
            else if (values[0] is int)
                index = (int)values[0];
            else if (values[0] is float)
                index = (int)(float)values[0];
            else if (values[0] is double)
                index = (int)(double)values[0];
            else
            {
                Log.ToConsole(LogMsgType.Error, "Norremex.Converters.StringSwitchConverter: Error values type");
                return "NULL";
            }

            // Choices start at values[1], so for {true, "Off", "On"} index 1 returns "On"; an
            // index past the last choice returns an empty string.
            if ((index + 1) < values.Length)
                return values[index + 1];
            else
                return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { false, "", "" };
        }
    }

}
