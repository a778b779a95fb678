/*
 * Sets up the first setup page, whose controls are bound to device parameters, and handles two
 * actions that need a live connection: starting receiver binding and applying the JETI channel
 * mapping. The receiver type parameter drives the visibility of the satellite and JETI panels.
 * When Global.Config.Locked is set, the lock panel is enabled only while connected. Loading the
 * page sets Global.Informations.Page to 0.
 */
namespace Norremex.Jupiter.JH2.Pages {
    using Norremex.Controls;
    using Norremex.Converters;
    using Norremex.Jupiter.JH2.Struct;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public partial class Setup_Page1 : INFPage {
        public Setup_Page1() {
            this.InitializeComponent();

            Global.setParamListBox(ReceiverType);
            // One property object feeds both panel bindings below, so a change to the receiver
            // type updates both panels.
            Property receiverType = Global.Informations.GetParamDataProperty(APSetup.ReceiverType);
            var satelliteBinding = new System.Windows.Data.Binding("UIValue") {
                Source = receiverType,
                Mode = System.Windows.Data.BindingMode.OneWay,
                Converter = new ComparedConverter(2, Visibility.Visible, Visibility.Hidden, 3),
            };
            SatelliteBindingPanel.SetBinding(Grid.VisibilityProperty, satelliteBinding);
            // The JETI panel's visibility depends on how the receiver type's UIValue compares with
            // 11.
            Global.setBinding(JETIChannelMappingPanel
                              , Grid.VisibilityProperty
                              , receiverType
                              , "UIValue", System.Windows.Data.BindingMode.OneWay
                              , new EqualConverter(11d));

            // Without the lock flag no binding is set, and the panel keeps its default enabled
            // state.
            if (Global.Config.Locked) {
                Global.setBinding(LockPanel, Grid.IsEnabledProperty, Global.Config, "OnConnected", System.Windows.Data.BindingMode.OneWay);
            }
        }
        private void Page_Loaded(object sender, RoutedEventArgs e) {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page1 Loaded");
            Global.Informations.Page = 0;
        }

        private void btnBinding_Click(object sender, RoutedEventArgs e) {
            if (Global.commProcess == null || !Global.Config.OnConnected) { return; }

            // GetValueOrDefault(false) turns a null result from sendBinding into failure, and a
            // failure shows no message.
            if (Global.commProcess.sendBinding().GetValueOrDefault(false)) {
                string message = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_1/Binding/Finish/Message").InnerText;
                string button = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_1/Binding/Finish/Button").InnerText;
                Additional_Page.ShowMessage(message, "", button);
            }
        }

        private void btnJETIChMapping_Click(object sender, RoutedEventArgs e) {
            // As with binding, the click does nothing without a link to the device.
            if (Global.commProcess == null || !Global.Config.OnConnected) { return; }
            string message = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_1/JETIChMapping/Confirm/Message").InnerText;
            var result = MessageBox.Show(message, "", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk);
            // Cancel returns before any parameter is changed.
            if (result == MessageBoxResult.Cancel) {
                return;
            }

            // Both direction parameters are set to -1 locally. The whole APSetup group is then
            // sent to the device and requested back.
            Global.Informations.SetParamDataValue(APSetup.ElevatorDir, (short)-1);
            Global.Informations.SetParamDataValue(APSetup.FlightModeDir, (short)-1);
            // finish stays true only when both the update and the ask calls return true; the ask
            // call runs even if the update failed.
            bool finish = true;
            finish &= Global.commProcess.UpdateAllParamData(ParamType.APSetup);
            finish &= Global.commProcess.AskAllParamData(ParamType.APSetup);
            if (finish) {
                message = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_1/JETIChMapping/Finish/Message").InnerText;
                string button = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_1/JETIChMapping/Finish/Button").InnerText;
                Additional_Page.ShowMessage(message, "", button);
            }
            else {
                message = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_1/JETIChMapping/Failed/Message").InnerText;
                string button = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_1/JETIChMapping/Failed/Button").InnerText;
                Additional_Page.ShowMessage(message, "", button);
            }
        }
    }
}
