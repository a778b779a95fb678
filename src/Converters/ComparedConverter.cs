using System;
using System.Windows.Data;


//  Сравнивает значение вход с minValue  и maxValue при чем эти значения включаются в проверку диапазона. 
//  Если входящее значение находится  в диапазоне minValue <=  value <= maxValue, то возращает значение параметра isTrue.
//  Если  не находится в диапазоне minValue <=  value <= maxValue, то возращает значение параметра isFalse.

namespace Norremex.Converters
{
    public class ComparedConverter : IValueConverter
    {
        double minValue;
        double maxValue;

        object isTrue;
        object isFalse;
        
        /// <summary>
        /// The position of the lone double picks the bound: first means minimum only, last (next
        /// overload) means maximum only. The missing bound becomes an Int32 limit, so a value above
        /// 2147483647 or below -2147483648 still counts as outside.
        /// </summary>
        public ComparedConverter(double minValue, object isTrue, object isFalse)
            : this(minValue, isTrue, isFalse, Int32.MaxValue)
        {
        }
        public ComparedConverter(object isTrue, object isFalse, double maxValue)
            : this(Int32.MinValue, isTrue, isFalse, maxValue)
        {
        }

        public ComparedConverter(double minValue, object isTrue, object isFalse, double maxValue)
        {
            this.minValue = minValue;
            this.isTrue = isTrue;
            this.maxValue = maxValue;
            this.isFalse = isFalse;
        }
        

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double val = 0;
            if (value is Int32)
            {
                val = (int)value;
            }
            else if (value is float)
            {
                val = (float)value;
            }
            else if (value is double)
            {
                val = (double)value;
            }
            else
            {
                // Only int, float and double are read. Null, long, decimal, string and every other
                // type end here and yield isFalse.
                Log.ToConsole(LogMsgType.Error, "Norremex.Converters.ComparedConverter: Error values type");
                return isFalse;// ошибка 
            }
            // проверка значения 
            if(!(val >= minValue &&  val <= maxValue))
            {
                // Both bounds are inclusive, so a value equal to minValue or maxValue gives
                // isTrue. NaN fails both comparisons and also gives isFalse.
                return isFalse;
            }
            return isTrue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return 0;
        }
    }
}
