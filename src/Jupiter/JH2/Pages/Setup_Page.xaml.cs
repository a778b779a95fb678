/*
 * Hosts the setup wizard, which shows fifteen child pages one at a time in a frame. The frame's
 * content and the enabled state of the back and next buttons are bound one way to
 * Global.Config.Setup_PageNo. The button handlers only change that number, and the bindings update
 * the view. When the governor mode is neither Nitro nor Electric, the page at index 5 is skipped
 * in both directions.
 */
namespace Norremex.Jupiter.JH2.Pages {
    using System.Windows;
    using System.Windows.Controls;

    using Norremex.Converters;

    using Struct = Norremex.Jupiter.JH2.Struct;

    public partial class Setup_Page : Page {
        private Page[] pgSetup;

        public Setup_Page() {

            this.InitializeComponent();

            // A page's position in the array is its page number, so index 5 is Setup_Page6, the
            // page the click handlers may skip.
            this.pgSetup = new Page[] {new Setup_Page1(), new Setup_Page2(), new Setup_Page3(), new Setup_Page4()
                                                           , new Setup_Page5(), new Setup_Page6(), new Setup_Page7(), new Setup_Page8()
                                                           , new Setup_Page9(),new Setup_Page10(),new Setup_Page11(),new Setup_Page12()
                                                           , new Setup_Page13(), new Setup_Page14(), new Setup_Page15()
                                                         };

            Global.setBinding(this.frmSetup, Frame.ContentProperty, Global.Config, "Setup_PageNo", System.Windows.Data.BindingMode.OneWay, new SwitchConverter(this.pgSetup));
            Global.setBinding(this.btnPageBack, Button.IsEnabledProperty, Global.Config, "Setup_PageNo", System.Windows.Data.BindingMode.OneWay, new EqualConverter(0, false, true));
            // The last valid page number is Length - 1, which is 14.
            Global.setBinding(this.btnPageNext, Button.IsEnabledProperty, Global.Config, "Setup_PageNo", System.Windows.Data.BindingMode.OneWay, new EqualConverter(this.pgSetup.Length - 1, false, true));
        }

        private void Page_Loaded(object sender, RoutedEventArgs e) {
            Log.ToConsole(LogMsgType.Incoming, "Setup Page Loaded");
        }

        private void btnFrameBack_Click(object sender, RoutedEventArgs e) {
            Global.Config.Main_PageNo = 0;
        }

        /// <summary>
        /// From page 6 with another governor mode, the first step lands on 5 and the check then
        /// moves on to 4; on page 0 the number stays at 0.
        /// </summary>
        private void btnPageBack_Click(object sender, RoutedEventArgs e) {
            if (Global.Config.Setup_PageNo > 0) {
                Global.Config.Setup_PageNo--;
            }

            double govMode = Global.Informations.GetParamDataValue(Struct.ParamType.Basic, Struct.Param.Governor_Mode);
            if (govMode != (int)Global.GovernorMode.Nitro && govMode != (int)Global.GovernorMode.Electric && Global.Config.Setup_PageNo == 5) {
                Global.Config.Setup_PageNo--;
            }
        }

        /// <summary>
        /// From page 4 with another governor mode, the number goes to 5 and then to 6; on page 14
        /// it stays at 14.
        /// </summary>
        private void btnPageNext_Click(object sender, RoutedEventArgs e) {
            if (Global.Config.Setup_PageNo < this.pgSetup.Length - 1) {
                Global.Config.Setup_PageNo++;
            }

            double govMode = Global.Informations.GetParamDataValue(Struct.ParamType.Basic, Struct.Param.Governor_Mode);
            if (govMode != (int)Global.GovernorMode.Nitro && govMode != (int)Global.GovernorMode.Electric && Global.Config.Setup_PageNo == 5) {
                Global.Config.Setup_PageNo++;
            }
        }
    }
}
