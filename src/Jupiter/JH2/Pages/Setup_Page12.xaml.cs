/*
 * Setup page built on INFPage. Its constructor prepares the MagneticDeclination, AntX, AntY and
 * AntZ sliders through Global.setParamSlider. When the configuration is locked, it also makes
 * LockPanel1 and MagneticDeclination enabled only while connected. Loading the page sets
 * Global.Informations.Page to 0.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Norremex.Jupiter.JH2.Struct;
using Norremex.Controls;

namespace Norremex.Jupiter.JH2.Pages
{
    public partial class Setup_Page12 : INFPage
    {
        public Setup_Page12()
        {
            InitializeComponent();
            
            Global.setParamSlider(MagneticDeclination);
            Global.setParamSlider(AntX);
            Global.setParamSlider(AntY);
            Global.setParamSlider(AntZ);

            // Config.Locked is read once, at construction. Changing it later does not add or
            // remove these bindings. The bindings are OneWay, so IsEnabled follows
            // Config.OnConnected without ever writing back.
            if (Global.Config.Locked)
            {
                Global.setBinding(LockPanel1, Grid.IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
                Global.setBinding(MagneticDeclination, Grid.IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
            }
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page12 Loaded");
                        
            Global.Informations.Page = 0;
            
        }
    }
}
