/*
 * Code-behind for a setup page that ties each function's channel combo box to its slider and its
 * APSetup parameter, and keeps the stick sliders and direction check boxes in sync through Global
 * helpers. Changing a channel refreshes that function's slider, then checks every assigned channel
 * for duplicates and marks clashing combo boxes with a warning. The change is sent to the device
 * only when there are no duplicates, a connection is open and the combo box's value already equals
 * the stored parameter's UIValue. The two dictionaries built in the constructor must hold the same
 * keys, because the selection handler indexes both with the sender.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// Setup_Page2.xaml 的互動邏輯
    /// </summary>
    public partial class Setup_Page2 : INFPage
    {
        /// <summary>
        /// Maps each channel combo box to the slider that shows that function's channel;
        /// Channel_SelectionChanged looks up the sender here to refresh the slider.
        /// </summary>
        private Dictionary<Norremex.Controls.ComboBox, Norremex.Controls.SliderShow> channelSliders;
        /// <summary>
        /// Maps the same combo boxes to their APSetup parameter; hasRepeated reads each entry's
        /// stored UIValue to find channels assigned twice.
        /// </summary>
        private Dictionary<Norremex.Controls.ComboBox, Norremex.Jupiter.JH2.Struct.APSetup> channelParams;

        public Setup_Page2()
        {
            InitializeComponent();

            // The collection initializer calls Add, so listing one combo box twice would throw
            // while the page is being built.
            channelSliders = new Dictionary<Norremex.Controls.ComboBox, Norremex.Controls.SliderShow>()
            {
                {FlightModeChannel, FlightMode},                    
                {ReturnHomeChannel, ReturnHome},                    
                {SmartModeChannel, SmartMode},                        
                {MoveSpeedChannel, MoveSpeed},                        
                {GovernorChannel, Governor},                        
                {CameraTriggerChannel, CameraTrigger},                
                {PesticideChannel, Pesticide},                        
                {FlowRateChannel, FlowRate},                        
                {Servo6Channel, Servo6},                            
                {Servo7Channel, Servo7},                            
                {Servo8Channel, Servo8},                            
                {GimbalCH1Channel, GimbalCH1},                        
                {GimbalCH2Channel, GimbalCH2},                        
                {GimbalCH3Channel, GimbalCH3},                        
                {GimbalCH4Channel, GimbalCH4},                        
                {GimbalCH5Channel, GimbalCH5},                        
                {GimbalCH6Channel, GimbalCH6},                        
                {GimbalCH7Channel, GimbalCH7},                        
                {GimbalCH8Channel, GimbalCH8}
            };

            // Must list every combo box in channelSliders; a key missing from either map throws
            // KeyNotFoundException in the selection handler.
            channelParams = new Dictionary<Norremex.Controls.ComboBox, Norremex.Jupiter.JH2.Struct.APSetup>()
            {
                {FlightModeChannel, Struct.APSetup.FlightModeChannel},                    
                {ReturnHomeChannel, Struct.APSetup.ReturnHomeChannel},                    
                {SmartModeChannel, Struct.APSetup.SmartModeChannel},                        
                {MoveSpeedChannel, Struct.APSetup.MoveSpeedChannel},                        
                {GovernorChannel, Struct.APSetup.GovernorChannel},                        
                {CameraTriggerChannel, Struct.APSetup.CameraTriggerChannel},                
                {PesticideChannel, Struct.APSetup.PesticideChannel},                        
                {FlowRateChannel, Struct.APSetup.FlowRateChannel},                        
                {Servo6Channel, Struct.APSetup.Servo6Channel},                            
                {Servo7Channel, Struct.APSetup.Servo7Channel},                            
                {Servo8Channel, Struct.APSetup.Servo8Channel},                            
                {GimbalCH1Channel, Struct.APSetup.GimbalCH1Channel},                        
                {GimbalCH2Channel, Struct.APSetup.GimbalCH2Channel},                        
                {GimbalCH3Channel, Struct.APSetup.GimbalCH3Channel},                        
                {GimbalCH4Channel, Struct.APSetup.GimbalCH4Channel},                        
                {GimbalCH5Channel, Struct.APSetup.GimbalCH5Channel},                        
                {GimbalCH6Channel, Struct.APSetup.GimbalCH6Channel},                        
                {GimbalCH7Channel, Struct.APSetup.GimbalCH7Channel},                        
                {GimbalCH8Channel, Struct.APSetup.GimbalCH8Channel}
            };

            //slider access setting
            Global.setRadioSlider(Aileron);
            // The radio sliders are set up with no parameter argument, unlike the function sliders
            // further down, which are each paired with an APSetup value.
            Global.setRadioSlider(Elevator);
            Global.setRadioSlider(Throttle);
            Global.setRadioSlider(Rudder);
            Global.setRadioSlider(Pitch);
            Global.setRadioSlider(Gear);

            // Only the eleven function channels get a direction check box; the gimbal channels
            // have none.
            Global.setParamCheckBox(FlightModeDir);
            Global.setParamCheckBox(ReturnHomeDir);
            Global.setParamCheckBox(SmartModeDir);
            Global.setParamCheckBox(MoveSpeedDir);
            Global.setParamCheckBox(GovernorDir);
            Global.setParamCheckBox(CameraTriggerDir);
            Global.setParamCheckBox(PesticideDir);
            Global.setParamCheckBox(FlowRateDir);
            Global.setParamCheckBox(Servo6Dir);
            Global.setParamCheckBox(Servo7Dir);
            Global.setParamCheckBox(Servo8Dir);

            //comboBox access
            foreach (var key in channelSliders.Keys)
                Global.setParamComboBox(key);

            // Runs after the combo boxes are set up, pairing each function's slider with the
            // parameter that holds its channel.
            foreach (var item in channelSliders)
                Global.setRadioSlider(item.Value, channelParams[item.Key]);

            //when locked, the panel is enabled only while connected
            if (Global.Config.Locked)
                Global.setBinding(LockPanel, IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);

        }

        #region Windows Source Method

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page2 Loaded");
            // Records this page's index in Global.Informations.
            Global.Informations.Page = 0;
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page2 Unloaded");
        }

        /// <summary>
        /// Shared handler for every channel combo box; the sender must be a key in both
        /// dictionaries.
        /// </summary>
        private void Channel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Norremex.Controls.ComboBox channel = (Norremex.Controls.ComboBox)sender;
            // channel.Name must be a key in ParamTypeMap, or the lookup throws.
            Norremex.Jupiter.JH2.Struct.ParamType type = Global.Informations.ParamTypeMap[channel.Name];
            var item = (Norremex.Jupiter.JH2.Struct.Param)Enum.Parse(typeof(Norremex.Jupiter.JH2.Struct.Param), channel.Name);
             // The slider is refreshed before any early return, so the display follows the
             // selection even when nothing is sent.
             Global.setRadioSlider(channelSliders[channel], channelParams[channel]);

            // A duplicate channel stops the send; hasRepeated has already set the warning marks by
            // this point.
            if (hasRepeated())
               return;

            if (Global.commProcess == null || !Global.Config.OnConnected) 
                return;

            //check value is the same as selected
            if ((double)channel.SelectedValue != Global.Informations.GetParamDataProperty(channelParams[channel]).UIValue)

                return;

            // Update is issued before Ask, both scoped to the parameter type looked up from the
            // combo box name.
            Global.commProcess.UpdateAllParamData(type);
            Global.commProcess.AskAllParamData(type);
        }
        private bool hasRepeated()
        {
            bool result = false;

            // Key is a stored channel value and the list holds every combo box assigned to it; for
            // example, if FlightModeChannel and GovernorChannel both read 5, the list for key 5
            // holds both.
            Dictionary<double, List<Norremex.Controls.ComboBox>> repeatedCh = new Dictionary<double, List<Norremex.Controls.ComboBox>>();

            //group channel comboBoxes by assigned channel number
            foreach (var cb in channelParams)
            {
                // Uses the stored parameter value rather than the combo box selection, so the
                // check reflects what Global.Informations currently holds.
                var paramValue = Global.Informations.GetParamDataProperty(cb.Value).UIValue;


                if (!repeatedCh.ContainsKey(paramValue))
                    repeatedCh.Add(paramValue, new List<Norremex.Controls.ComboBox>());

                repeatedCh[paramValue].Add((cb.Key));
            }

            //find repeated and set warning
            foreach (var ch in repeatedCh)
            {
                // A value of 0 is never treated as a clash, however many combo boxes share it. In
                // the example above, key 5 has two entries, so both get a warning and the method
                // returns true.
                if (ch.Key != 0 && RepeatedFiliter(ch.Value))
                {
                    result = true;
                    // Warnings are set or cleared on every combo box in each pass, so a clash that
                    // has been resolved loses its mark on the next change.
                    foreach (var cb in ch.Value) cb.OnWarning = true;
                }
                else
                    foreach (var cb in ch.Value) cb.OnWarning = false;
            }

            return result;
        }

        /// <summary>
        /// Lists passed in from hasRepeated always have at least one entry, so true here means two
        /// or more combo boxes share a channel.
        /// </summary>
        private bool RepeatedFiliter(List<Norremex.Controls.ComboBox> ComboBoxList)
        {
            if (ComboBoxList.Count == 1)
                return false;

            return true;
        }
        #endregion
    }
}
