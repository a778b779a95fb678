/*
 * Backs a throttle and governor setup page. The constructor shows the Nitro or electric governor
 * panel according to the HeliSetup Governor_Mode parameter, wires the RPM sensor flag and the
 * pole-pair and throttle-limit boxes, and, when the config is locked, ties the lock panel to the
 * connection state. On load only the throttle input and output indicators are marked in use. The
 * two buttons copy the live throttle channel into Max_Thr or Min_Thr, send it through commProcess,
 * and re-request all HeliSetup parameters before reporting.
 */
using System;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Norremex.Jupiter.JH2.Struct;

namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// Setup_Page6.xaml 的交互逻辑
    /// </summary>
    public partial class Setup_Page6 : INFPage
    {
        public Setup_Page6()
        {
            InitializeComponent();

            // One slot per governor mode, all Collapsed except Nitro, handed to SwitchConverter
            // for a binding on the Governor_Mode parameter's UIValue that drives pnlNitro's
            // visibility.
            var visibilityBindingParams = new object[(int)Global.GovernorMode.NumberOfModes];
            for (int i = 0; i < visibilityBindingParams.Length; ++i)
                visibilityBindingParams[i] = Visibility.Collapsed;
            visibilityBindingParams[(int)Global.GovernorMode.Nitro] = Visibility.Visible;
            Global.setBinding(pnlNitro, Control.VisibilityProperty, Global.Informations.GetParamDataProperty(ParamType.HeliSetup, Param.Governor_Mode),
                "UIValue", new Converters.SwitchConverter(visibilityBindingParams));

            // Same scheme with a separate array in which only the Electric slot is Visible,
            // driving pnlElecGovernor.
            visibilityBindingParams = new object[(int)Global.GovernorMode.NumberOfModes];
            for (int i = 0; i < visibilityBindingParams.Length; ++i)
                visibilityBindingParams[i] = Visibility.Collapsed;
            visibilityBindingParams[(int)Global.GovernorMode.Electric] = Visibility.Visible;
            Global.setBinding(pnlElecGovernor, Control.VisibilityProperty, Global.Informations.GetParamDataProperty(ParamType.HeliSetup, Param.Governor_Mode),
                "UIValue", new Converters.SwitchConverter(visibilityBindingParams));

            // 创建绑定
            Global.setBinding(RPMSensor, Controls.FlagLabel.OnSettedProperty, Global.Informations.GetRadioProperty(Radio.RPMSensor), "UIValue");
            // The buttons below write the Max_Thr and Min_Thr parameters that share these
            // controls' names.
            Global.setParamComboBox(Pole_Pair_Nbr);
            Global.setParamNumericBox(Max_Thr);
            Global.setParamNumericBox(Min_Thr);
                        
            // 设置锁定状态
            if (Global.Config.Locked)
                Global.setBinding(LockPanel, Control.IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
        }

        #region Event Handler

        // 页面初始化
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Error, "" + Global.Informations.GetParamDataValue(ParamType.HeliSetup, Param.Pole_Pair_Nbr) + "");
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page6 Loaded");
            Global.Informations.Page = 13;
            // Of the five inputs and five outputs, only the throttle pair is flagged in use.
            Input_AIL.IsInUse = false;
            Input_ELE.IsInUse = false;
            Input_PIT.IsInUse = false;
            Input_RUD.IsInUse = false;
            Input_THR.IsInUse = true;

            Output_Servo1.IsInUse = false;
            Output_Servo2.IsInUse = false;
            Output_Servo3.IsInUse = false;
            Output_RUD.IsInUse = false;
            Output_THR.IsInUse = true;
        }

        private void btnFullTHR_Click(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Error, " " + Global.Informations.GetRadioValue(Radio.Throttle) + "");
            // Without a comm process or an active connection the click returns before Max_Thr is
            // touched.
            if (Global.commProcess == null || !Global.Config.OnConnected)
                return;
            var maxthr = Global.Informations.GetParamDataProperty(ParamType.HeliSetup, Param.Max_Thr);
            // The stored limit becomes whatever UIValue the throttle channel holds at the moment
            // of the click.
            maxthr.UIValue = Global.Informations.GetRadioProperty(Radio.Throttle).UIValue;
            // Only Max_Thr is sent; a false result shows a bare Failed message and skips the
            // refresh.
            if (!Global.commProcess.UpdateParamData(ParamType.HeliSetup, Param.Max_Thr))
            {
                Additional_Page.ShowMessage("Failed", "", "OK");
            }
            else
            {
                Global.commProcess.AskAllParamData(ParamType.HeliSetup);

               // The title comes from the loaded language XML; the body shows the new limit as an
               // integer percentage from UIValue and its raw Value labelled PWM.
               string successTitle = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_6/Max_Thr/SuccessedTip").InnerText;
            Additional_Page.ShowMessage(
                successTitle,
                "TOP THR set to " + (int)maxthr.UIValue + "% (PWM " + maxthr.Value + ")"
                ,
                "OK");
            }
        }

        /// <summary>
        /// Mirror of btnFullTHR_Click for the bottom limit: same guard and copy from the throttle
        /// channel, but writing Min_Thr and using its own success title.
        /// </summary>
        private void btnIdleTHR_Click(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Error, " " + Global.Informations.GetRadioValue(Radio.Throttle) + "");
            if (Global.commProcess == null || !Global.Config.OnConnected)
                return;
            var minthr = Global.Informations.GetParamDataProperty(ParamType.HeliSetup, Param.Min_Thr);
            minthr.UIValue = Global.Informations.GetRadioProperty(Radio.Throttle).UIValue;
            if (!Global.commProcess.UpdateParamData(ParamType.HeliSetup, Param.Min_Thr))
            {
                Additional_Page.ShowMessage("Failed", "", "OK");
            }
            else
            {
                 Global.commProcess.AskAllParamData(ParamType.HeliSetup);

               string successTitle = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_6/Min_Thr/SuccessedTip").InnerText;
            Additional_Page.ShowMessage(
                successTitle,
                "BOT. THR set to " + (int)minthr.UIValue + "% (PWM " + minthr.Value + ")"
                ,
                "OK");
            }
        }

        #endregion

        #region Converer Define

        /// <summary>
        /// Expects a float in values[0] and a ushort in values[1]; other types are logged and yield
        /// 0.
        /// </summary>
        private class EngineRPMConverter : IMultiValueConverter
        {
            public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                if ( !(values[0] is float && values[1] is ushort))
                {
                    Log.ToConsole(LogMsgType.Error, "Norremex.GH57.Pages.SetupPage8.EngineRPMConverter: Error values type");
                    return 0;
                }

                float gr = (float)values[0];
                ushort freq = (ushort)values[1];
                // gr only gates the result and never enters the formula; freq below 1024 also
                // gives 0.
                if (gr == 0 || freq < 1024)
                    return 0;

                // The product is truncated before 10000 is added: freq 1104 gives 1000 + 10000 =
                // 11000, freq 1025 gives (int)12.5 = 12, so 10012.
                return (decimal)((int)(12.5 * (freq - 1024)) + 10000);
            }

            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
            {
                return new object[0];
            }
        }

        /// <summary>
        /// Takes the same inputs as EngineRPMConverter plus a decimal pn in values[2], dividing the
        /// engine figure by pn.
        /// </summary>
        private class BladeRPMConverter : IMultiValueConverter
        {
            public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                if (!(values[0] is float && values[1] is ushort && values[2] is decimal))
                {
                    Log.ToConsole(LogMsgType.Error, "Norremex.GH57.Pages.SetupPage8.BladeRPMConverter: Error values type");
                    return 0;
                }

                float gr = (float)values[0];
                ushort freq = (ushort)values[1];
                decimal pn = (decimal)values[2];

                if (gr == 0 || freq < 1024)
                    return 0;

                // Here truncation happens after the division: freq 1104 with pn 4 gives 11000 / 4
                // = 2750, and freq 1025 with pn 4 gives 10012.5 / 4 = 2503.125, reported as 2503.
                return (decimal)(int)((12.5 * (freq - 1024) + 10000.0) / (decimal.ToDouble(pn)));
            }

            /// <summary>
            /// Conversion is one-way; ConvertBack returns an empty array.
            /// </summary>
            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
            {
                return new object[0];
            }
        }
        #endregion
    }
}
