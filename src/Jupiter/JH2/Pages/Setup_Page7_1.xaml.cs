/*
 * Setup page that hands the three servo-reverse check boxes to Global.setParamCheckBox when it is
 * built and logs to the console when it is loaded.
 */
using System.Windows;
using Norremex.Controls;

namespace Norremex.Jupiter.JH2.Pages {
    /// <summary>
    /// Setup_Page7_1.xaml 的交互逻辑
    /// </summary>
    public partial class Setup_Page7_1 : INFPage {
        public Setup_Page7_1() {
            InitializeComponent();

            Global.setParamCheckBox(Servo_Rev_Ale);
            Global.setParamCheckBox(Servo_Rev_Ele);
            Global.setParamCheckBox(Servo_Rev_Pit);
        }

        private void Page_Loaded(object sender, RoutedEventArgs e) {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page7_1 Loaded");
        }
    }
}
