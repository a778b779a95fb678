/*
 * Page holding the check boxes Servo_Rev_Ale, Servo_Rev_Ele and Servo_Rev_Pit. Each box is handed
 * to Global.setParamCheckBox after InitializeComponent creates it, and page loads are logged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// Setup_Page7_4.xaml 的互動邏輯
    /// </summary>
	public partial class Setup_Page7_4 : INFPage
	{
		public Setup_Page7_4()
        {
            InitializeComponent();
			Global.setParamCheckBox(Servo_Rev_Ale);
			Global.setParamCheckBox(Servo_Rev_Ele);
			Global.setParamCheckBox(Servo_Rev_Pit);
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page7_4 Loaded");
        }
    }
}
