/*
 * Formats a byte array of at least twelve bytes as six hyphen-separated groups of hex digits, and
 * converts back only to a 0 or 1 flag.
 */
namespace Norremex.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class ToSNConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is byte[]))
            {
                Log.ToConsole(LogMsgType.Warning, "Norremex.Converters.ToMacAddressConverter: Error values type");
                return "N/A";
            }
            byte[] bytes = (byte[]) value;
            // Twelve zero bytes display as an empty string. An array shorter than twelve bytes
            // throws here.
            if ((((((((bytes[0] == 0) && (bytes[1] == 0)) && (bytes[2] == 0)) && ((bytes[3] == 0) && (bytes[4] == 0))) && ((bytes[5] == 0) && (bytes[6] == 0))) && ((bytes[7] == 0) && (bytes[8] == 0))) && ((bytes[9] == 0) && (bytes[10] == 0))) && (bytes[11] == 0))
            {
                return "";
            }
            // Format index 0 is the hyphen and index k is bytes[k-1], so the bytes come out last
            // to first: bytes 0x01 to 0x0C give 0C0B-0A09-0807-0605-0403-0201.
            return string.Format("{12:X2}{11:X2}{0}{10:X2}{9:X2}{0}{8:X2}{7:X2}{0}{6:X2}{5:X2}{0}{4:X2}{3:X2}{0}{2:X2}{1:X2}", new object[] { "-", bytes[0], bytes[1], bytes[2], bytes[3], bytes[4], bytes[5], bytes[6], bytes[7], bytes[8], bytes[9], bytes[10], bytes[11] });
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns 1 for any string and 0 otherwise, never the bytes.
            return (!(value is string)) ? 0 : 1;
        }
    }
}
