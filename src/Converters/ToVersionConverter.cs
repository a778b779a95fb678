/*
 * Turns an int array into a version string for WPF bindings. The string starts with a fixed prefix
 * and shows two or three numbers, depending on the count given at construction.
 */
namespace Norremex.Converters {
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public class ToVersionConverter : IValueConverter {
        public ToVersionConverter()
            : this("", 2) { }

        public ToVersionConverter(string preText)
            : this(preText, 2) { }

        private string preText = "";
        private int n = 2;
        public ToVersionConverter(string preText, int n) {
            this.preText = preText;
            this.n = n;
        }

        #region IValueConverter Members

        /// <summary>
        /// With preText "V" and {1, 2, 3}, an n of 3 gives "V1.2.3" and any other n gives "V1.2".
        /// The array needs at least two elements, or three when n is 3.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (!(value is int[])) {
                Log.ToConsole(LogMsgType.Warning, "Norremex.Converters.ToVersionConverter: Error values type");
                return "N/A";
            }
            int[] versions = (int[])value;
            string version = this.preText + versions[0] + "." + versions[1];
            if (this.n == 3) {
                version += "." + versions[2];
            }
            return version;
        }

        /// <summary>
        /// Returns 0 for a value that is not a string and 1 for any string, without parsing the
        /// text.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            if (!(value is string)) { return 0; }

            return 1;
        }

        #endregion
    }
}
