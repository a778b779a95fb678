/*
 * Sets up the tail/rudder setup page. The constructor binds the tail parameters and the rudder
 * radio sliders to the shared parameter store through the Global helpers. It switches between a
 * traditional-tail panel and a motor-tail panel according to the Motor_Tail parameter, and enables
 * each rudder limit slider from the live rudder stick value. When configuration is locked, one
 * panel is usable only while connected. Each time the page loads, it records page number 12 in
 * Global.Informations and flags only the rudder input and rudder output indicators as in use.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Norremex.Controls;
using Norremex.Converters;
using Norremex.Jupiter.JH2.Struct;

namespace Norremex.Jupiter.JH2.Pages
{
    public partial class Setup_Page10 : INFPage
    {
        public Setup_Page10()
        {
            InitializeComponent();
            #region 初始化Parameter & Radio的元件
            #region ParamAndRadio
            #region Parameters
            Global.setParamListBox(Motor_Tail);
            // Both panels read the same Motor_Tail UIValue. The traditional panel's visibility is
            // tested against 0 and the motor-tail panel's against 1, so the parameter's value
            // selects which tail layout is shown.
            Global.setBinding(pnlTraditional, UIElement.VisibilityProperty, Global.Informations.GetParamDataProperty(ParamType.Header, Param.Motor_Tail), "UIValue", new EqualConverter(0d));
            Global.setBinding(pnlMotorTail, UIElement.VisibilityProperty, Global.Informations.GetParamDataProperty(ParamType.Header, Param.Motor_Tail), "UIValue", new EqualConverter(1d));
            Global.setParamSlider(Motor_Tail_Trim);
            Global.setParamListBox(Half_Pwm_Servo);
            Global.setParamListBox(Servo_Rev_Rud);
            #endregion
            #region Radio
            Global.setParamSlider(Rud_Llimit);
            Global.setParamSlider(Rud_Zero_Col);
            Global.setParamSlider(Rud_Rlimit);
            RadioProperty rudder = Global.Informations.GetRadioProperty(Radio.Rudder);
 
            // The left limit slider takes its enabled state from the rudder stick's UIValue with
            // the threshold -10, and the right limit slider below uses 10. The two calls pass
            // their arguments to ComparedConverter in different positions.
            Global.setBinding(Rud_Llimit, UIElement.IsEnabledProperty, rudder, "UIValue", BindingMode.OneWay, new ComparedConverter(true, false, -10));
            Global.setBinding(Rud_Rlimit, UIElement.IsEnabledProperty, rudder, "UIValue", BindingMode.OneWay, new ComparedConverter(10, true, false));
            #endregion
            #endregion
            #region Channel
            // Locked is read only once, at construction. If Locked changes later, this page
            // instance does not add or remove the binding.
            if (Global.Config.Locked)
            {
                // While Locked holds, LockPanel is enabled or disabled along with
                // Global.Config.OnConnected.
                Global.setBinding(LockPanel, UIElement.IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
            }
            #endregion
            #endregion
        }

        void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page10 Loaded");
            // Runs on every load, so returning to this page resets the shared page number to 12
            // and restores the in-use flags.
            Global.Informations.Page = 12;
            // Of the input and output indicators, only the rudder ones are flagged in use, so this
            // page highlights the rudder channel alone.
            Input_AIL.IsInUse = false;
            Input_ELE.IsInUse = false;
            Input_PIT.IsInUse = false;
            Input_RUD.IsInUse = true;
            Input_THR.IsInUse = false;
            Output_Servo1.IsInUse = false;
            Output_Servo2.IsInUse = false;
            Output_Servo3.IsInUse = false;
            Output_RUD.IsInUse = true;
            Output_THR.IsInUse = false;
        }
    }
}
