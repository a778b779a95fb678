/*
 * Sets up a setup page that ties a return-home radio slider and its three flag labels, plus
 * go-home and fail-safe parameter controls, to shared global state. The constructor wires the
 * parameter controls once and calls init. Page_Loaded calls init again on every load and records
 * page 0 as the active page. When the configuration is locked, LockPanel's enabled state follows
 * the connection flag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;
using Norremex.Jupiter.JH2.Struct;

namespace Norremex.Jupiter.JH2.Pages 
{
    /// <summary>
    /// Interaction logic for Setup_Page4.xaml
    /// </summary>
    public partial class Setup_Page4 : INFPage
    {
        #region Constructor
        public Setup_Page4()
        {
            InitializeComponent();
            init();
            Global.setParamListBox(GoHomeHeading);
            Global.setParamSlider(GoHomeHeight);
            Global.setParamSlider(RcvFSDelayTime);
            Global.setParamListBox(FailSafeGPSLostHandle);
            Global.setParamSlider(FailSafeGPSLostDelayTime);
            // The binding is made only if Locked is true at construction time; a later change to
            // Locked neither adds nor removes it.
            if (Global.Config.Locked)
            {
                Global.setBinding(LockPanel, Grid.IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
            }
        }
        #endregion

        #region Private Methods
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page4 Loaded");
            Global.Informations.Page = 0;
            init();
        }

        private void init()
        {
            Global.setRadioSlider(ReturnHome, APSetup.ReturnHomeChannel);
            // Set after setRadioSlider, so the range -100 to 150 holds whatever bounds that call
            // leaves.
            ReturnHome.Minimum = -100; ReturnHome.Maximum = 150;
            Global.setRadioFlagLabel(ReturnHome1);
            Global.setRadioFlagLabel(ReturnHome2);
            Global.setRadioFlagLabel(ReturnHome3);
        }
        #endregion
    }
}
