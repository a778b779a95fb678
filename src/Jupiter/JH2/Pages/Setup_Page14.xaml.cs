/*
 * Builds a setup page whose constructor passes each parameter control to a Global helper chosen by
 * its kind (slider, combo box or list box). It binds two read-only numeric boxes to live flight
 * and sensor data. When the configuration is locked, it ties the idle-PWM slider's enablement to
 * the connection state. A button handler asks for confirmation before it sends a motor test
 * command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Norremex.Communication;
using Norremex.Controls;
using Norremex.Converters;

namespace Norremex.Jupiter.JH2.Pages {
    /// <summary>
    /// Setup_Page14.xaml 的交互逻辑
    /// </summary>
    public partial class Setup_Page14 : INFPage {
        public Setup_Page14() {
            InitializeComponent();

            Global.setParamSlider(MotorIdlePWM);
            Global.setParamSlider(MotorInitPWM);
            Global.setParamSlider(MotorSoftStartTime);
            Global.setParamComboBox(HeightSource);
            Global.setParamListBox(LaserEnable);
            Global.setParamListBox(GndSwEnable);
            Global.setParamComboBox(GPSModule);
            Global.setParamListBox(LaserProtection);
            Global.setParamListBox(AvoidanceEnable);

            // One-way because the source Psi property on FlightInfo has only a getter. The
            // control's Name is passed as the property to read, so Psi.Name must keep matching
            // that getter's name.
            Global.setBinding(
                Psi, NumericBox.ValueProperty, Global.Informations.FlightInfo, Psi.Name,
                BindingMode.OneWay, new DoubleToDecimalConverter(1)
            );

            Global.setBinding(
                LaserHeight, NumericBox.ValueProperty, Global.Informations.SensorRawData, LaserHeight.Name,
                BindingMode.OneWay, new DoubleToDecimalConverter(2)
            );

            Global.setParamSlider(MoveSpeed1);
            Global.setParamSlider(MoveSpeed2);
            Global.setParamListBox(GimbalGCSMode);
            Global.setParamListBox(ParachuteEnable);
            Global.setParamSlider(RTLSpeed);
            Global.setParamSlider(MMWaveHeight);
            Global.setParamSlider(FlyToSpeed);

            Global.setParamSlider(Ale_Take_Off_Trim);
            Global.setParamSlider(Ele_Take_Off_Trim);

            // Only on locked configurations: MotorIdlePWM's IsEnabled then follows
            // Global.Config.OnConnected instead of keeping its XAML value.
            if (Global.Config.Locked) {
                Global.setBinding(MotorIdlePWM, IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
            }
        }

        private void Page_Loaded(object sender, RoutedEventArgs e) {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page14 Loaded");
            Global.Informations.Page = 0; // Setup
        }

        private void MotorTest_Click(object sender, RoutedEventArgs e) {
            String confirmMessage = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_8/MotorTest/Resure/Message").InnerText;
            MessageBoxResult result = MessageBox.Show(confirmMessage, "", MessageBoxButton.YesNo, MessageBoxImage.Warning);
            // The command goes out only when the user answered Yes, a communication process exists
            // and it reports a connection; in every other case the click does nothing after the
            // dialog.
            if (result == MessageBoxResult.Yes && Global.commProcess != null && Global.Config.OnConnected) {
                // The page picks no motor, so the test runs on motor 0.
                Global.commProcess.SendMotorTest(MotorTest.Start, 0);
            }
        }
    }
}
