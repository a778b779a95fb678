/*
 * A setup page that binds the smart mode and navigation controls to shared parameters. The binding
 * work is in init, which runs once in the constructor and again on every Loaded event, so each
 * visit reapplies the same Global helper calls. Loading the page also sets the shared page value
 * to 0. When the configuration is locked, the lock panel is enabled only while the connection flag
 * is true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// Setup_Page5.xaml 的互動邏輯
    /// </summary>
    public partial class Setup_Page5 : INFPage
    {
        public Setup_Page5()
        {
            InitializeComponent();

            // Running init here means the controls are bound as soon as the page is constructed,
            // before it is first loaded.
            init();

            if (Global.Config.Locked)
            {
                Global.setBinding(LockPanel, Norremex.Controls.Button.IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
            }               
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page5 Loaded");
            Global.Informations.Page = 0;

            init();
        }

        private void init()
        {

            // The smart mode slider is tied to the SmartModeChannel parameter, and SmartMode0 is
            // the flag label that goes with it.
            Global.setRadioSlider(SmartMode, Struct.APSetup.SmartModeChannel);
            Global.setRadioFlagLabel(SmartMode0);            

            Global.setParamComboBox(SmartMode1);
            // Each of the seven labels, numbered 0 to 6 under the SmartMode1 combo box, takes its
            // visibility from the SmartMode1 parameter together with its own index. The SmartMode2
            // group below repeats the same pattern.
            Global.setRadioFlagLabel(SmartMode1_0);  Global.setRadioFlagLabelVisibility(SmartMode1_0, Struct.APSetup.SmartMode1, 0);
            Global.setRadioFlagLabel(SmartMode1_1);  Global.setRadioFlagLabelVisibility(SmartMode1_1, Struct.APSetup.SmartMode1, 1);
            Global.setRadioFlagLabel(SmartMode1_2);  Global.setRadioFlagLabelVisibility(SmartMode1_2, Struct.APSetup.SmartMode1, 2);
            Global.setRadioFlagLabel(SmartMode1_3);  Global.setRadioFlagLabelVisibility(SmartMode1_3, Struct.APSetup.SmartMode1, 3);
            Global.setRadioFlagLabel(SmartMode1_4);  Global.setRadioFlagLabelVisibility(SmartMode1_4, Struct.APSetup.SmartMode1, 4);
            Global.setRadioFlagLabel(SmartMode1_5);  Global.setRadioFlagLabelVisibility(SmartMode1_5, Struct.APSetup.SmartMode1, 5);
            Global.setRadioFlagLabel(SmartMode1_6);  Global.setRadioFlagLabelVisibility(SmartMode1_6, Struct.APSetup.SmartMode1, 6);

            Global.setParamComboBox(SmartMode2);
            Global.setRadioFlagLabel(SmartMode2_0);  Global.setRadioFlagLabelVisibility(SmartMode2_0, Struct.APSetup.SmartMode2, 0);
            Global.setRadioFlagLabel(SmartMode2_1);  Global.setRadioFlagLabelVisibility(SmartMode2_1, Struct.APSetup.SmartMode2, 1);
            Global.setRadioFlagLabel(SmartMode2_2);  Global.setRadioFlagLabelVisibility(SmartMode2_2, Struct.APSetup.SmartMode2, 2);
            Global.setRadioFlagLabel(SmartMode2_3);  Global.setRadioFlagLabelVisibility(SmartMode2_3, Struct.APSetup.SmartMode2, 3);
            Global.setRadioFlagLabel(SmartMode2_4);  Global.setRadioFlagLabelVisibility(SmartMode2_4, Struct.APSetup.SmartMode2, 4);
            Global.setRadioFlagLabel(SmartMode2_5);  Global.setRadioFlagLabelVisibility(SmartMode2_5, Struct.APSetup.SmartMode2, 5);
            Global.setRadioFlagLabel(SmartMode2_6);  Global.setRadioFlagLabelVisibility(SmartMode2_6, Struct.APSetup.SmartMode2, 6);

            // The navigation controls use only the plain parameter helpers and have no extra
            // visibility logic.
            Global.setParamListBox(NaviClimbMode);
            Global.setParamListBox(NaviFailSafeHandle);
            Global.setParamListBox(NaviGPSLostHandle);
            Global.setParamSlider(NaviGPSLostDelayTime);
        }

    }


}
