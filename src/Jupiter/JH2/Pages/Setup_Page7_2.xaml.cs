/*
 * Binds three servo-reverse check boxes to their parameters through Global.setParamCheckBox when
 * the page is constructed. On load, the page only writes a console log line.
 */
using System.Windows;
using System.Windows.Controls;

namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// Setup_Page7_2.xaml 的互動邏輯
    /// </summary>
    public partial class Setup_Page7_2 : INFPage
    {
        public Setup_Page7_2()
        {
            InitializeComponent();
            #region 初始化
            Global.setParamCheckBox(Servo_Rev_Ale);
            Global.setParamCheckBox(Servo_Rev_Ele);
            Global.setParamCheckBox(Servo_Rev_Pit);
            #endregion
        }

        void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page7_2 Loaded");
        }
    }
}
