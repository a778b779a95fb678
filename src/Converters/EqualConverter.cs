using System;
using System.Windows;
using System.Windows.Data;

/// <summary>
/// Converter namespace
/// </summary>
namespace Norremex.Converters
{
    /// <summary>
    /// Visibility Converter
    /// </summary>
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class EqualConverter : IValueConverter
    {
        /// <summary>
        /// Each incoming value is compared only with the field for its own runtime type. The
        /// defaults are 1 for the numeric types and true for bool and object.
        /// </summary>
        byte VisibleByteValue = 1;
        int VisibleIntValue = 1;
        float VisibleFloatValue = 1;
        double VisibleDoubleValue = 1;
        bool VisibleBoolValue = true;
        object VisibleObjectValue = true;

        /// <summary>
        /// With these defaults, the parameterless converter maps a matching value to Visible and
        /// anything else to Collapsed.
        /// </summary>
        object TrueFor = Visibility.Visible;
        object FalseFor = Visibility.Collapsed;

        /// <summary>
        /// constructor, default value return TrueFor = Visibility.Visible, FalseFor = Visibility.Collapsed
        /// </summary>
        public EqualConverter() { }
        /// <summary>
        /// constructor of VisibleByteValue, default value return TrueFor = Visibility.Visible, FalseFor = Visibility.Collapsed
        /// </summary>
        /// <param name="VisibleByteValue"></param>
        public EqualConverter(byte VisibleByteValue) 
        {
            // Only the byte field changes here, and the other fields keep their defaults. A
            // converter built with byte 3 still returns TrueFor for an int 1.
            this.VisibleByteValue = VisibleByteValue;
        }
        /// <summary>
        /// constructor of VisibleIntValue, default value return TrueFor = Visibility.Visible, FalseFor = Visibility.Collapsed
        /// </summary>
        /// <param name="VisibleIntValue"></param>
        public EqualConverter(int VisibleIntValue)
        {
            // A literal argument picks this overload. new EqualConverter(2) sets the int field, so
            // byte values are still compared with 1.
            this.VisibleIntValue = VisibleIntValue;
        }
        /// <summary>
        /// constructor of VisibleFloatValue, default value return TrueFor = Visibility.Visible, FalseFor = Visibility.Collapsed
        /// </summary>
        /// <param name="VisibleValue"></param>
        public EqualConverter(float VisibleValue)
        {
            this.VisibleFloatValue = VisibleValue;
        }
        /// <summary>
        /// constructor of VisibleDoubleValue, default value return TrueFor = Visibility.Visible, FalseFor = Visibility.Collapsed 
        /// </summary>
        /// <param name="VisibleValue"></param>
        public EqualConverter(double VisibleValue)
        {
            this.VisibleDoubleValue = VisibleValue;
        }
        /// <summary>
        /// constructor of VisibleboolValue, default value return TrueFor = Visibility.Visible, FalseFor = Visibility.Collapsed 
        /// </summary>
        /// <param name="VisibleboolValue"></param>
        public EqualConverter(bool VisibleboolValue)
        {
            this.VisibleBoolValue = VisibleboolValue;
        }
        /// <summary>
        /// constructor of VisibleObjectValue, default value return TrueFor = Visibility.Visible, FalseFor = Visibility.Collapsed
        /// </summary>
        /// <param name="VisibleObjectValue"></param>
        public EqualConverter(object VisibleObjectValue)
        {
            // This overload is used only when no typed overload fits at compile time, for example
            // an enum argument. A boxed int passed as object also lands here, but Convert compares
            // int values with VisibleIntValue, not with this field.
            this.VisibleObjectValue = VisibleObjectValue;
        }

        /// <summary>
        /// constructor of VisibleByteValue, and can set each value of return TrueFor and FalseFor
        /// </summary>
        /// <param name="VisibleByteValue">expected set number</param>
        /// <param name="TrueFor">change number to this value</param>
        /// <param name="FalseFor">otherwise</param>
        public EqualConverter(byte VisibleByteValue, object TrueFor, object FalseFor)
            : this(VisibleByteValue)
        {
            this.TrueFor = TrueFor;
            this.FalseFor = FalseFor;
        }

        /// <summary>
        /// constructor of VisibleIntValue, and can set each value of return TrueFor and FalseFor
        /// </summary>
        /// <param name="VisibleIntValue">expected set number</param>
        /// <param name="TrueFor">change number to this value</param>
        /// <param name="FalseFor">otherwise</param>
        public EqualConverter(int VisibleIntValue, object TrueFor, object FalseFor)
            : this(VisibleIntValue)
        {
            this.TrueFor = TrueFor;
            this.FalseFor = FalseFor;
        }

        /// <summary>
        /// constructor of VisibleFloatValue, and can set each value of return TrueFor and FalseFor
        /// </summary>
        /// <param name="VisibleFloatValue">expected set number</param>
        /// <param name="TrueFor">change number to this value</param>
        /// <param name="FalseFor">otherwise</param>
        public EqualConverter(float VisibleFloatValue, object TrueFor, object FalseFor)
            : this(VisibleFloatValue)
        {
            this.TrueFor = TrueFor;
            this.FalseFor = FalseFor;
        }

        /// <summary>
        /// constructor of VisibleDoubleValue, and can set each value of return TrueFor and FalseFor
        /// </summary>
        /// <param name="VisibleDoubleValue">expected set number</param>
        /// <param name="TrueFor">change number to this value</param>
        /// <param name="FalseFor">otherwise</param>
        public EqualConverter(double VisibleDoubleValue, object TrueFor, object FalseFor)
            : this(VisibleDoubleValue)
        {
            this.TrueFor = TrueFor;
            this.FalseFor = FalseFor;
        }

        /// <summary>
        /// constructor of VisibleboolValue, and can set each value of return TrueFor and FalseFor
        /// </summary>
        /// <param name="VisibleboolValue">expected set number</param>
        /// <param name="TrueFor">change number to this value</param>
        /// <param name="FalseFor">otherwise</param>
        public EqualConverter(bool VisibleboolValue, object TrueFor, object FalseFor)
            : this(VisibleboolValue)
        {
            this.TrueFor = TrueFor;
            this.FalseFor = FalseFor;
        }

        /// <summary>
        /// constructor of VisibleObjectValue, and can set each value of return TrueFor and FalseFor
        /// </summary>
        /// <param name="VisibleObjectValue">expected set number</param>
        /// <param name="TrueFor">change number to this value</param>
        /// <param name="FalseFor">otherwise</param>
        public EqualConverter(object VisibleObjectValue, object TrueFor, object FalseFor)
            : this(VisibleObjectValue)
        {
            this.TrueFor = TrueFor;
            this.FalseFor = FalseFor;
        }
        
        /// <summary>
        /// converte value's type to visibility
        /// </summary>
        /// <param name="value">compare value</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>visibility value</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The type checks test the exact runtime type. A short or long falls through to the
            // object branch and uses Equals, and a boxed 1L does not equal a boxed int 1.
            if (value is byte)
            {
                if ((byte)value != VisibleByteValue)
                    return FalseFor;
                else
                    return TrueFor;
            }

            else if (value is int)
            {
                if ((int)value != VisibleIntValue)
                    return FalseFor;
                else
                    return TrueFor;
            }

            else if (value is float)
            {
                // Float and double comparisons are exact, so a computed 0.30000001 does not match
                // 0.3.
                if ((float)value != VisibleFloatValue)
                    return FalseFor;
                else
                    return TrueFor;
            }

            else if (value is double)
            {
                if ((double)value != VisibleDoubleValue)
                    return FalseFor;
                else
                    return TrueFor;
            }

            else if (value is bool)
            {
                if ((bool)value != VisibleBoolValue)
                    return FalseFor;
                else
                    return TrueFor;
            }

            else
            {
                // A null value matches none of the type checks and reaches this line; it equals
                // only a null VisibleObjectValue.
                if (!Equals(value, VisibleObjectValue))
                    return FalseFor;
                else
                    return TrueFor;
            }
        }

        /// <summary>
        /// converte visibility to value, this method SHOULD NOT be use...
        /// </summary>
        /// <param name="value">visibility</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>value</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack returns the visible value for TrueFor and one less for anything else.
            // For example, an int of 5 gives 5 or 4.
            if (targetType.Equals(typeof(byte)))
            {
                // byte minus 1 is computed as int, so it is cast back: with the default 1, the
                // non-matching result is a byte 0.
                return (TrueFor.Equals(value)) ? VisibleByteValue : (byte)(VisibleByteValue - 1);
            }
            else if (targetType.Equals(typeof(int)))
            {
                return (TrueFor.Equals(value)) ? VisibleIntValue : VisibleIntValue - 1;
            }
            else if (targetType.Equals(typeof(float)))
            {
                return (TrueFor.Equals(value)) ? VisibleFloatValue : VisibleFloatValue - 1;
            }
            else if (targetType.Equals(typeof(double)))
            {
                return (TrueFor.Equals(value)) ? VisibleDoubleValue : VisibleDoubleValue - 1;
            }
            else if (targetType.Equals(typeof(bool)))
            {
                // For bool, the value is negated instead of reduced by one.
                return (TrueFor.Equals(value)) ? VisibleBoolValue : !VisibleBoolValue;
            }

            // Any other target type logs a warning and returns null.
            Log.ToConsole(LogMsgType.Warning, "no match type @Norremex.Converters.EqualConverter.ConvertBack");
            return null;
        }
    }

}
