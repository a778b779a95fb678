/*
 * Code-behind for a setup page that prepares three check boxes through Global.setParamCheckBox and
 * logs when it loads.
 */
namespace Norremex.Jupiter.JH2.Pages
{
    using Norremex.Controls;
    using System.Windows;

    public partial class Setup_Page7_3 : INFPage
    {
        public Setup_Page7_3()
        {
            this.InitializeComponent();
            Global.setParamCheckBox(this.Servo_Rev_Ale);
            Global.setParamCheckBox(this.Servo_Rev_Ele);
            Global.setParamCheckBox(this.Servo_Rev_Pit);
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page7_3 Loaded");
        }
    }
}
