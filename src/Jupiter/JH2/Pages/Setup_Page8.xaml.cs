/*
 * Code-behind for a trim setup page. It binds six trim sliders: three servo subtrims and three
 * swashplate trims. On load it records page 9 and marks only the three servo outputs as in use.
 * There are two reset buttons, and each asks for confirmation first. After confirmation it clears
 * its three Heli parameters locally, and only while connected does it send each cleared parameter
 * to the device through commProcess.UpdateParamData.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Norremex.Jupiter.JH2.Struct;



namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// Setup_Page8.xaml 的互動邏輯
    /// </summary>
    public partial class Setup_Page8 : INFPage
    {
        public Setup_Page8()
        {
            InitializeComponent();


            Global.setParamSlider(Subtrim_Ale);
            Global.setParamSlider(Subtrim_Ele);
            Global.setParamSlider(Subtrim_Pit);
            Global.setParamSlider(Swash_Trim_Pit);
            Global.setParamSlider(Swash_Trim_Ale);
            Global.setParamSlider(Swash_Trim_Ele);

            // Checked once at construction; when set, the sliders' panel follows
            // Config.OnConnected one way and is disabled while offline.
            if (Global.Config.Locked)
            {
                Global.setBinding(LockPanel, Grid.IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
            }
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page8 Loaded");

            Global.Informations.Page = 9;
            // Of the inputs and outputs shown, only the three servo outputs are flagged in use on
            // this page; every other indicator is turned off.
            Input_AIL.IsInUse = false;
            Input_ELE.IsInUse = false;
            Input_PIT.IsInUse = false;
            Input_RUD.IsInUse = false;
            Input_THR.IsInUse = false;
            Output_Servo1.IsInUse = true;
            Output_Servo2.IsInUse = true;
            Output_Servo3.IsInUse = true; 
            Output_RUD.IsInUse = false;
            Output_THR.IsInUse = false;
        }

        private void btnServoReset_Click(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Normal, "btn ServoTrim Reset Click ");

            String title = Global.xmlDocument.Document.SelectSingleNode("/Lang/HeliSetup_4/ServoTrim/ResetTip/Title").InnerText;
            string content = Global.xmlDocument.Document.SelectSingleNode("/Lang/HeliSetup_4/ServoTrim/ResetTip/Content").InnerText;
            MessageBoxResult mboxResult = MessageBox.Show(content, title, MessageBoxButton.OKCancel, MessageBoxImage.Warning);
            // With OKCancel, closing the dialog or pressing Esc also gives Cancel, so only an
            // explicit OK resets the values.
            if (mboxResult == MessageBoxResult.Cancel)
            {
                return;
            }

            // The local values are cleared before the connection check, so offline the reset
            // changes the displayed values but sends nothing.
            Global.Informations.GetParamDataProperty(ParamType.Heli, Param.Subtrim_Ale).Clear();
            Global.Informations.GetParamDataProperty(ParamType.Heli, Param.Subtrim_Ele).Clear();
            Global.Informations.GetParamDataProperty(ParamType.Heli, Param.Subtrim_Pit).Clear(); 

            if (Global.commProcess == null || !Global.Config.OnConnected)
            {
                return;
            }

            // The three parameters are sent one call each, in the same order in which they were
            // cleared.
            Global.commProcess.UpdateParamData(ParamType.Heli, Param.Subtrim_Ale);
            Global.commProcess.UpdateParamData(ParamType.Heli, Param.Subtrim_Ele);
            Global.commProcess.UpdateParamData(ParamType.Heli, Param.Subtrim_Pit); 
        }

        private void btnSwashReset_Click(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Normal, "btn Swashplate Reset Click ");

            String title = Global.xmlDocument.Document.SelectSingleNode("/Lang/HeliSetup_4/SwashplateTrim/ResetTip/Title").InnerText;
            string content = Global.xmlDocument.Document.SelectSingleNode("/Lang/HeliSetup_4/SwashplateTrim/ResetTip/Content").InnerText;
            MessageBoxResult mboxResult = MessageBox.Show(content, title, MessageBoxButton.OKCancel, MessageBoxImage.Warning);
            if (mboxResult == MessageBoxResult.Cancel)
            {
                return;
            }

            // This clears the swashplate trims, the same three axes as the servo reset but under
            // Swash_Trim names, in the order pitch, aileron, elevator.
            Global.Informations.GetParamDataProperty(ParamType.Heli, Param.Swash_Trim_Pit).Clear();
            Global.Informations.GetParamDataProperty(ParamType.Heli, Param.Swash_Trim_Ale).Clear();
            Global.Informations.GetParamDataProperty(ParamType.Heli, Param.Swash_Trim_Ele).Clear();
                
           
            // When offline, this returns after the local clear, and the device keeps its old
            // swashplate trims until the next update.
            if (Global.commProcess == null || !Global.Config.OnConnected)
            {
                return;
            }

            Global.commProcess.UpdateParamData(ParamType.Heli, Param.Swash_Trim_Pit);
            Global.commProcess.UpdateParamData(ParamType.Heli, Param.Swash_Trim_Ale);
            Global.commProcess.UpdateParamData(ParamType.Heli, Param.Swash_Trim_Ele); 
        }
    }
}
