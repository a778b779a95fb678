/*
 * Lets the user enter a battery voltage and send it to the device as a calibration value. The page
 * shows itself by setting Global.Config.AdditionalFrameVisibility to Visible, which MainWindow
 * binds to its additional frame, and every exit path sets it back to Collapsed. Messages come from
 * the shared language XML.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml;
using Norremex.Jupiter.JH2.Struct;

namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// VoltageCalibrate_Page.xaml 的互動邏輯
    /// </summary>
    public partial class VoltageCalibrate_Page : Page
    {
        public VoltageCalibrate_Page()
        {
            InitializeComponent();

            Global.Config.AdditionalFrameVisibility = Visibility.Visible;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "SetBTPW Page Loaded");
            string title = "";
            // SelectSingleNode returns null for a missing path, so the language document must
            // contain this node or InnerText throws.
            XmlNode needConnectTip = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_13/VoltageCalibrate/NeedConnectTip");
            string mess = needConnectTip.InnerText;

            if (Global.commProcess == null || !Global.Config.OnConnected)
            {
                System.Windows.MessageBox.Show(mess, title, MessageBoxButton.OK, MessageBoxImage.Information);
                Global.Config.AdditionalFrameVisibility = Visibility.Collapsed;
                return;
            }

            // Pre-fills the box with the current reading rounded to two places, so 11.876 becomes
            // 11.88.
            numVoltage.Value = (decimal)Math.Round(Global.Informations.GetRadioProperty(Radio.BatteryVoltag).UIValue, 2);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            float volt = (float)numVoltage.Value;
            bool success = Global.commProcess.SendVoltageCalibrate(volt);

            // On failure the page stays open with the entered value, so the user can retry or
            // cancel.
            if (success)
            {
                Global.Config.AdditionalFrameVisibility = Visibility.Collapsed;
                return;
            }
            else
            {
                string title = "";
                XmlNode failedTip = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_13/VoltageCalibrate/FailedTip");
                string mess = failedTip.InnerText;

                System.Windows.MessageBox.Show(mess, title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Global.Config.AdditionalFrameVisibility = Visibility.Collapsed;
        }
    }
}
