/*
 * Code-behind for a setup page that shows the editor for the current swashplate type and sets up
 * the pitch-direction and swash-type list boxes. A frame's content is bound one way to the
 * Swash_Type parameter's UIValue, and a SwitchConverter picks one of five sub-pages from it. When
 * the config is locked, the panel is enabled only while connected.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Data;


namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// Setup_Page7.xaml 的互動邏輯
    /// </summary>
    public partial class Setup_Page7 : INFPage
    {
        /// <summary>
        /// Five sub-pages built once per page instance and passed to the SwitchConverter, which
        /// picks the frame content from the Swash_Type UIValue; the array order matters.
        /// </summary>
        Page[] swashTypePages = { new Setup_Page7_0(), new Setup_Page7_1(), new Setup_Page7_2(), new Setup_Page7_3(), new Setup_Page7_4()};

        public Setup_Page7()
        {
            InitializeComponent();
                        
            // Both list boxes are registered with Global before the frame binding that reads the
            // Swash_Type parameter.
            Global.setParamListBox(Pit_Dir);
            Global.setParamListBox(Swash_Type);

            //swashplate frame changer
            Global.setBinding(frmSwashType, ContentControl.ContentProperty, Global.Informations.GetParamDataProperty(Norremex.Jupiter.JH2.Struct.ParamType.Servo, Norremex.Jupiter.JH2.Struct.Param.Swash_Type), "UIValue", BindingMode.OneWay, new Norremex.Converters.SwitchConverter(swashTypePages));

            //when locked, the panel is enabled only while connected
            if (Global.Config.Locked)
                Global.setBinding(LockPanel, IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
        }

        #region Windows Source Method

        private void Page_Loaded(object sender, RoutedEventArgs e) 
        {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page7 Loaded");
            // Records this page's index in Global.Informations.
            Global.Informations.Page = 8;
        }
        #endregion
    }
}
