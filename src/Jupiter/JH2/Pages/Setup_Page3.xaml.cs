/*
 * Code-behind for a flight-mode setup page. init links the FlightMode radio slider to
 * APSetup.FlightModeChannel, fills the FlightMode1 combo box, and sets up the flag labels. Two of
 * those labels also get visibility tied to FlightMode1 with the values 1 and 2. init runs in the
 * constructor and again on every Page_Loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Norremex.Jupiter.JH2.Struct;



namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// Setup_Page3.xaml 的互動邏輯
    /// </summary>
    public partial class Setup_Page3 : INFPage
    {
        public Setup_Page3()
        {
            InitializeComponent();

            init();

            // Locked is checked only once, when the page is built. If it is set, LockPanel is
            // usable only while Config.OnConnected is true.
            if (Global.Config.Locked)
            {
                Global.setBinding(LockPanel, Grid.IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
            }
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page3 Loaded");

            Global.Informations.Page = 0;

            // Running init again on each load applies its setup a second time whenever the page is
            // shown again.
            init();
        }

        private void init()
        {
            Global.setRadioSlider(FlightMode, APSetup.FlightModeChannel);

            Global.setParamComboBox(FlightMode1);
           
            Global.setRadioFlagLabel(FlightMode1_0);
            Global.setRadioFlagLabelVisibility(FlightMode1_0, APSetup.FlightMode1, 1);
            Global.setRadioFlagLabel(FlightMode1_1);
            Global.setRadioFlagLabelVisibility(FlightMode1_1, APSetup.FlightMode1, 2);

            Global.setRadioFlagLabel(FlightMode2);
            Global.setRadioFlagLabel(FlightMode3);
        }
    }
    
}
