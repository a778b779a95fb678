/*
 * Drives a collective-pitch setup page around the shared PitchAdj value, which the CyclicTrim list
 * box edits through a two-way binding. The Measure, Reset and Release handlers set it to 1, 0 and
 * 2, and loading or unloading the page sets it back to 2. The positive and negative panels are
 * enabled from two inputs combined by ANDConverter: the pitch radio's UIValue compared with 98 or
 * -98, and the CyclicTrim selection checked against 2. The cyclic scale panel follows the
 * selection alone, checked against 1. The two reset buttons confirm, clear three high-side or
 * low-side parameters and push them to the device only while connected.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Norremex.Jupiter.JH2.Struct;

namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// Interaction logic for Setup_Page9.xaml
    /// </summary>
    public partial class Setup_Page9 : INFPage
    {
        public Setup_Page9()
        {
            InitializeComponent();
            #region Binding
            // TwoWay: picking an item in CyclicTrim writes PitchAdj, and code that assigns
            // PitchAdj, such as the handlers below, moves the selection.
            Global.setBinding(CyclicTrim, Controls.ListBox.SelectedValueProperty, Global.Informations, "PitchAdj", BindingMode.TwoWay, new Converters.TypeConverter());
            MultiBinding positivePanelEnabled = new MultiBinding();
            positivePanelEnabled.Mode = BindingMode.OneWay;
            // ANDConverter turns the two child bindings' results into the panel's IsEnabled value.
            positivePanelEnabled.Converter = new Norremex.Converters.ANDConverter();
            // First input: the pitch radio's UIValue compared with 98, with true and false as the
            // converter's outputs.
            positivePanelEnabled.Bindings.Add(new Binding("UIValue")
            {
                Source = Global.Informations.GetRadioProperty(Radio.Pitch),
                Converter = new Converters.ComparedConverter(98, true, false)
            });
            // Second input: the CyclicTrim selection checked against a range from 2 to 2, the
            // value that Release and page loading set.
            positivePanelEnabled.Bindings.Add(new Binding("SelectedValue") { ElementName = "CyclicTrim", Converter = new Converters.ComparedConverter(minValue: 2, isTrue: true, isFalse: false, maxValue: 2) });
            PositivePanel.SetBinding(Grid.IsEnabledProperty, positivePanelEnabled);
            Global.setParamSlider(Collect_High_Scale);
            Global.setParamSlider(Ale_High_Trim);
            Global.setParamSlider(Ele_High_Trim);
            MultiBinding negativePanelEnabled = new MultiBinding();
            negativePanelEnabled.Mode = BindingMode.OneWay;
            negativePanelEnabled.Converter = new Norremex.Converters.ANDConverter();
            // Same as the positive panel, but compared with -98, which is passed as the third
            // argument rather than the first.
            negativePanelEnabled.Bindings.Add(new Binding("UIValue")
            {
                Source = Global.Informations.GetRadioProperty(Radio.Pitch),
                Converter = new Converters.ComparedConverter(true, false, -98)
            });
            negativePanelEnabled.Bindings.Add(new Binding("SelectedValue") { ElementName = "CyclicTrim", Converter = new Converters.ComparedConverter(minValue: 2, isTrue: true, isFalse: false, maxValue: 2) });
            NegativePanel.SetBinding(Grid.IsEnabledProperty, negativePanelEnabled);
            Global.setParamSlider(Collect_Low_Scale);
            Global.setParamSlider(Ale_Low_Trim);
            Global.setParamSlider(Ele_Low_Trim);
            Global.setParamSlider(Cyclic_Scale);
            // Uses a range from 1 to 1, the value Measure sets, so these controls work only in
            // measure mode.
            CyclicScalePanel.SetBinding(Grid.IsEnabledProperty, new Binding("SelectedValue") { ElementName = "CyclicTrim", Converter = new Converters.ComparedConverter(minValue: 1, isTrue: true, isFalse: false, maxValue: 1) });
            // As on the other setup pages, the lock binding is added only if Locked is true when
            // the page is built.
            if (Global.Config.Locked)
            {
                Global.setBinding(LockPanel, Grid.IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
            }
            #endregion
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Setup_Page9 Loaded");
            // Records page 11 as the active page in shared state.
            Global.Informations.Page = 11;
            // On this page only the pitch input and the three servo outputs are flagged as in use.
            Input_AIL.IsInUse = false;
            Input_ELE.IsInUse = false;
            Input_PIT.IsInUse = true;
            Input_RUD.IsInUse = false;
            Input_THR.IsInUse = false;
            Output_Servo1.IsInUse = true;
            Output_Servo2.IsInUse = true;
            Output_Servo3.IsInUse = true;
            Output_RUD.IsInUse = false;
            Output_THR.IsInUse = false;
            // Every load starts in the released state, which also selects the matching CyclicTrim
            // item through the two-way binding.
            Global.Informations.PitchAdj = 2;
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            // Overwrites any measure or reset mode chosen here, so it doesn't last after the page
            // is left.
            Global.Informations.PitchAdj = 2;
        }

        private void Measure_Selected(object sender, RoutedEventArgs e)
        {
            // Measure and Reset take the pitch input out of use; Release puts it back.
            Input_PIT.IsInUse = false;
            Global.Informations.PitchAdj = 1;
        }

        private void Reset_Selected(object sender, RoutedEventArgs e)
        {
            Input_PIT.IsInUse = false;
            Global.Informations.PitchAdj = 0;
        }

        private void Release_Selected(object sender, RoutedEventArgs e)
        {
            Input_PIT.IsInUse = true;
            Global.Informations.PitchAdj = 2;
        }

        /// <summary>
        /// Asks for confirmation, then returns PitchAdj to 2, clears the three high-side parameters
        /// and, when connected, calls UpdateParamData for each.
        /// </summary>
        private void btnPositiveReset_Click(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Normal, "btn Positive Reset Click ");
            string title;
            string msg;
            //Init title, msg
            title = Global.xmlDocument.Document.SelectSingleNode("/Lang/HeliSetup_5/Collective/PositiveResetTip/Title").InnerText;
            msg = Global.xmlDocument.Document.SelectSingleNode("/Lang/HeliSetup_5/Collective/PositiveResetTip/Content").InnerText;
            //Run message box
            MessageBoxResult result;
            result = MessageBox.Show(msg, title, MessageBoxButton.OKCancel, MessageBoxImage.Warning);
            // Only Cancel aborts; for an OKCancel box, closing it without choosing also returns
            // Cancel.
            if(result == MessageBoxResult.Cancel)
            {
                return;
            }
            //初始化值
            Global.Informations.PitchAdj = 2;
            // Clearing happens locally even when offline; the device copies are updated only if
            // the connection check below passes.
            Global.Informations.GetParamDataProperty(ParamType.Heli, Param.Collect_High_Scale).Clear();
            Global.Informations.GetParamDataProperty(ParamType.Heli, Param.Ale_High_Trim).Clear();
            Global.Informations.GetParamDataProperty(ParamType.Heli, Param.Ele_High_Trim).Clear();

            //UpdateParamData
            if (Global.commProcess == null || Global.Config.OnConnected == false)
                return;
            // Reached only when a comm process exists and OnConnected is true.
            Global.commProcess.UpdateParamData(ParamType.Heli, Param.Collect_High_Scale);
            Global.commProcess.UpdateParamData(ParamType.Heli, Param.Ale_High_Trim);
            Global.commProcess.UpdateParamData(ParamType.Heli, Param.Ele_High_Trim);
        }

        /// <summary>
        /// Mirror of the positive reset for the low-side scale and trims, using the
        /// NegativeResetTip strings.
        /// </summary>
        private void btnNegativeReset_Click(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Normal, "btn Negative Reset Click ");
            string title;
            string msg;
            //Init title, msg
            title = Global.xmlDocument.Document.SelectSingleNode("/Lang/HeliSetup_5/Collective/NegativeResetTip/Title").InnerText;
            msg = Global.xmlDocument.Document.SelectSingleNode("/Lang/HeliSetup_5/Collective/NegativeResetTip/Content").InnerText;
            //Run message box
            MessageBoxResult result;
            result = MessageBox.Show(msg, title, MessageBoxButton.OKCancel, MessageBoxImage.Warning);
            if (result == MessageBoxResult.Cancel)
            {
                return;
            }
            //初始化值
            Global.Informations.PitchAdj = 2;
            Global.Informations.GetParamDataProperty(ParamType.Heli, Param.Collect_Low_Scale).Clear();
            Global.Informations.GetParamDataProperty(ParamType.Heli, Param.Ale_Low_Trim).Clear();
            Global.Informations.GetParamDataProperty(ParamType.Heli, Param.Ele_Low_Trim).Clear();
            //UpdateParamData
            if (Global.commProcess == null || Global.Config.OnConnected == false)
                return;
            // Same order as the clears above, one UpdateParamData call per parameter.
            Global.commProcess.UpdateParamData(ParamType.Heli, Param.Collect_Low_Scale);
            Global.commProcess.UpdateParamData(ParamType.Heli, Param.Ale_Low_Trim);
            Global.commProcess.UpdateParamData(ParamType.Heli, Param.Ele_Low_Trim);
        }
    }
}
