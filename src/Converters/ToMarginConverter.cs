/*
 * This multi-value converter turns a value and a scale into a Thickness with only a left margin.
 * The element is shifted right in proportion to the rounded value. ConvertBack returns that left
 * margin for both inputs.
 */
using System;
using System.Windows.Data;

namespace Norremex.Converters
{
    public class ToMarginConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // It expects values[0] to be the value and values[1] the scale, both boxed doubles.
            // Anything else produces a zero margin.
            if (!(values[0] is double && values[1] is double))
            {
                Log.ToConsole(LogMsgType.Error, "Norremex.Converters.ToMarginConverter: Error values type");
                return new System.Windows.Thickness(0, 0, 0, 0);
            }
            // Math.Round with no mode rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4. A
            // value of 1 maps to margin 0.
            double value = Math.Round((double)values[0], 0);
            double scale = (double)values[1];

            // The int cast truncates toward zero, and the added 0.4 rounds fractions of .6 and
            // above upward. For value 3 and scale 12.3, (2 × 12.3) + 0.4 = 25.0, so the margin is
            // 25. For value 0 and scale 10, the result is -9.6, which truncates to -9.
            int margin = (int)(((value - 1.0) * scale) + 0.4);
            return new System.Windows.Thickness(margin, 0, 0, 0);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is System.Windows.Thickness))
            {
                return new object[] { 0.0, 0.0 };
            }
            double left;
            System.Windows.Thickness thickness = (System.Windows.Thickness)value;
            left = thickness.Left;
            return new object[] { left, left };
        }
    }
}
