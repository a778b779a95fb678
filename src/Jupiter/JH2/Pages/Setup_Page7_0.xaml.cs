/*
 * Shows three servo reverse check boxes, Servo_Rev_Ale, Servo_Rev_Ele and Servo_Rev_Pit, each
 * wired to its parameter by Global.setParamCheckBox in the constructor.
 */
namespace Norremex.Jupiter.JH2.Pages {

    public partial class Setup_Page7_0 : INFPage {

        public Setup_Page7_0() {
            this.InitializeComponent();

            Global.setParamCheckBox(Servo_Rev_Ale);
            Global.setParamCheckBox(Servo_Rev_Ele);
            Global.setParamCheckBox(Servo_Rev_Pit);
        }

        private void Page_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page7_0 Loaded");
        }

    }

}
