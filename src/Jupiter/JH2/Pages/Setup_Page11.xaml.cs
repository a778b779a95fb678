/*
 * Code-behind for a setup page. It prepares two list boxes through Global.setParamListBox, may tie
 * LockPanel to Global.Config.OnConnected, and clears the in-use flags of its input and output
 * controls when shown.
 */
namespace Norremex.Jupiter.JH2.Pages
{
    using Norremex.Controls;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    public partial class Setup_Page11 : INFPage
    {
        public Setup_Page11()
        {
            this.InitializeComponent();
            Global.setParamListBox(this.Blade_Dir);
            Global.setParamListBox(this.Mount_Type);
            // The binding is made only when Config.Locked is set at construction. LockPanel is
            // then enabled exactly while OnConnected is true.
            if (Global.Config.Locked)
            {
                Global.setBinding(this.LockPanel, UIElement.IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
            }
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page11 Loaded");
            // Stores page 4 in the shared store, where AskRadios sends it with each radio request.
            Global.Informations.Page = 4;
            // All ten input and output controls are reset to not in use each time the page loads.
            this.Input_AIL.IsInUse = false;
            this.Input_ELE.IsInUse = false;
            this.Input_PIT.IsInUse = false;
            this.Input_RUD.IsInUse = false;
            this.Input_THR.IsInUse = false;
            this.Output_Servo1.IsInUse = false;
            this.Output_Servo2.IsInUse = false;
            this.Output_Servo3.IsInUse = false;
            this.Output_RUD.IsInUse = false;
            this.Output_THR.IsInUse = false;
        }
    }
}
