/*
 * A setup page whose constructor binds the battery controls to shared radio and parameter
 * properties. The voltage display and the two low-power level groups are wired through Global
 * helpers. The calibrate button is enabled or disabled by a multi-binding that divides battery
 * voltage by cell count through the nested VoltageConverter. When the configuration is locked, two
 * panels are enabled only while the connection flag is true. Loading the page sets the shared page
 * value to 10, and the button opens the calibration page in the Additional_Page frame.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// Setup_Page13.xaml 的互動邏輯
    /// </summary>
    public partial class Setup_Page13 : INFPage
    {
        public Setup_Page13()
        {
            InitializeComponent();

            Global.setParamComboBox(BatteryCell);

            Global.setBinding(Voltage, Norremex.Controls.NumericBox.ValueProperty, Global.Informations.GetRadioProperty(Struct.Radio.BatteryVoltag), "UIValue", BindingMode.OneWay);

            Global.setParamListBox(LPLevel1_Enable);
            Global.setParamComboBox(LPLevel1_Voltage);

            Global.setParamListBox(LPLevel2_Enable);
            Global.setParamComboBox(LPLevel2_Voltage);
            
            MultiBinding multi = new MultiBinding();
            multi.Mode = BindingMode.OneWay;
            // The button is enabled only while voltage per cell is from 3.3 to 4.4 inclusive: 12.6
            // V over 3 cells gives 4.2 and enables it, while 15.0 over 3 gives 5.0 and disables
            // it.
            multi.Converter = new VoltageConverter(3.3f, true, false, 4.4f);
            multi.Bindings.Add(new Binding("UIValue") { Source = Global.Informations.GetRadioProperty(Struct.Radio.BatteryVoltag), Mode = BindingMode.OneWay });
            multi.Bindings.Add(new Binding("UIValue") { Source = Global.Informations.GetParamDataProperty(Struct.APSetup.BatteryCell), Mode = BindingMode.OneWay });
            btnVoltageCalibrate.SetBinding(Norremex.Controls.Button.IsEnabledProperty, multi);

            if (Global.Config.Locked)
            {
                Global.setBinding(LockPanel1, Norremex.Controls.Button.IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
                Global.setBinding(LockPanel2, Norremex.Controls.Button.IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
            }
        }

        #region Converter Define
        /// <summary>
        /// Maps the ratio of two bound doubles to one of two supplied objects, depending on whether
        /// the ratio falls inside a closed range.
        /// </summary>
        public class VoltageConverter :System.Windows.Data.IMultiValueConverter
        {
            private double minValue;
            private double maxValue;
            private object isFalse;
            private object isTrue; 

            /// <summary>
            /// When a bound is left out, int.MaxValue or int.MinValue takes its place, which makes
            /// the range one-sided in practice.
            /// </summary>
            public VoltageConverter(double minValue, object isTrue, object isFalse)
                : this(minValue, isTrue, isFalse, int.MaxValue) { }

            public VoltageConverter(object isTrue, object isFalse, double maxValue)
                : this(int.MinValue, isTrue, isFalse, maxValue) { }

            public VoltageConverter(double minValue, object isTrue, object isFalse, double maxValue)
            {
                this.minValue = minValue;
                this.isTrue = isTrue;
                this.maxValue = maxValue;
                this.isFalse = isFalse;
            }

            #region IMultiValueConverter Members

            public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                double v = (double)values[0];
                double n = (double)values[1];

                // A cell count of zero gives infinity or NaN rather than an exception, and both
                // fail the range test, so isFalse is returned.
                double result =  v / n;

                if (result >= minValue && result <= maxValue)
                    return isTrue;
                else
                    return isFalse;
            }

            /// <summary>
            /// WPF calls this only for bindings that write back to the source, and this page binds
            /// the converter OneWay.
            /// </summary>
            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
            {
                return new object[] { 0, 0 };
            }




            #endregion
        }


        #endregion


        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page13 Loaded");
            Global.Informations.Page = 10;
        }

        private void btnVoltageCalibrate_Click(object sender, RoutedEventArgs e)
        {
            Additional_Page.ShowVoltageCalibrate();
        }

    }
}
