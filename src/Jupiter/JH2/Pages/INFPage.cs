/*
 * Base page holding event handlers that hand a user's edit of a control to
 * Global.commProcess.UpdateParamData. Each handler uses the sender's Name twice: as a key into
 * Global.Informations.ParamTypeMap and, through Enum.Parse, as a Param member. Control names must
 * therefore match both. A handler acts only when commProcess exists and Global.Config.OnConnected
 * is true. The selection and toggle handlers also wait until the stored parameter already holds
 * the newly selected value before they call UpdateParamData. The numeric handler instead writes
 * the value into the parameter itself and then calls it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Norremex.Jupiter.JH2.Struct;
using Norremex.Controls;
using Slider = Norremex.Controls.Slider;

namespace Norremex.Jupiter.JH2.Pages
{
    public class INFPage : Page
    {
        /// <summary>
        /// The lookup and Enum.Parse run before the connection check. A control whose name is not a
        /// Param member makes Enum.Parse throw even while disconnected.
        /// </summary>
        protected void Slider_UserValueChanged(object sender, RoutedEventArgs e)
        {
            Slider slider = (Slider)sender;
            ParamType paramType = Global.Informations.ParamTypeMap[slider.Name];
            Param param = (Param) Enum.Parse(typeof(Param), slider.Name);

            if (Global.commProcess != null && Global.Config.OnConnected)
            {
                Log.ToConsole(LogMsgType.Outgoing, "Slider_UserValueChanged " + slider.Name + " : " + slider.Value);
                Global.commProcess.UpdateParamData(paramType, param);
            }
        }

        /// <summary>
        /// Identical to Slider_UserValueChanged, except that it passes (byte)0 as a third argument
        /// to UpdateParamData.
        /// </summary>
        protected void Slider_RT_UserValueChanged(object sender, RoutedEventArgs e)
        {
            Slider slider = (Slider)sender;
            ParamType paramType = Global.Informations.ParamTypeMap[slider.Name];
            Param param = (Param)Enum.Parse(typeof(Param), slider.Name);

            if (Global.commProcess != null && Global.Config.OnConnected)
            {
                Log.ToConsole(LogMsgType.Outgoing, "Slider_RT_UserValueChanged " + slider.Name + " : " + slider.Value);
                Global.commProcess.UpdateParamData(paramType, param, (byte)0);
            }
        }

        protected void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox comboBox = (System.Windows.Controls.ComboBox)sender;
            ParamType paramType = Global.Informations.ParamTypeMap[comboBox.Name];
            Param param = (Param)Enum.Parse(typeof(Param), comboBox.Name);

            if (Global.commProcess != null && Global.Config.OnConnected)
            {
                Log.ToConsole(LogMsgType.Error, comboBox.Name);

                // SelectedValue must be a boxed double, or the cast fails. The update is sent only
                // once the parameter's UIValue equals the selection. For example, selecting 2.0 is
                // sent only if UIValue already reads 2.0.
                if ((double) comboBox.SelectedValue == Global.Informations.GetParamDataProperty(paramType, param).UIValue)
                {
                    Log.ToConsole(LogMsgType.Outgoing, "ComboBox_SelectionChanged " + comboBox.Name + " : " + comboBox.SelectedValue);
                    Global.commProcess.UpdateParamData(paramType, param);                    
                }
            }
        }

        protected void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ListBox listBox = (System.Windows.Controls.ListBox)sender;
            ParamType paramType = Global.Informations.ParamTypeMap[listBox.Name];
            Param param = (Param)Enum.Parse(typeof(Param), listBox.Name);

            if (Global.commProcess != null && Global.Config.OnConnected)
            {
                // Same rule as the ComboBox handler: the selected value must be a boxed double
                // that equals the parameter's UIValue.
                if ((double) listBox.SelectedValue == Global.Informations.GetParamDataProperty(paramType, param).UIValue)
                {
                    Log.ToConsole(LogMsgType.Outgoing, "ListBox_SelectionChanged " + listBox.Name + " : " + listBox.SelectedValue);
                    Global.commProcess.UpdateParamData(paramType, param);
                }
            }
        }

        protected void ToggleButton_Changed(object sender, RoutedEventArgs e)
        {
            Norremex.Controls.ToggleButton button = (Norremex.Controls.ToggleButton)sender;
            ParamType paramType = Global.Informations.ParamTypeMap[button.Name];
            Param param = (Param)Enum.Parse(typeof(Param), button.Name);

            Log.ToConsole(LogMsgType.Incoming, "*********************>>>>>>>>>>>>>>>>>>" + button.IsChecked + " " +Global.Informations.GetParamDataValue(paramType, param));

            if (Global.commProcess != null && Global.Config.OnConnected)
            {
                // Checked maps to -1 and unchecked to 1. For example, checking the button sends
                // the update only if the stored value is already -1. IsChecked.Value assumes the
                // button is not in the indeterminate (null) state.
                if ((button.IsChecked.Value ? -1 : 1) == Global.Informations.GetParamDataValue(paramType, param))
                {
                    Global.commProcess.UpdateParamData(paramType, param);
                }
            }
        }

        protected void NumericBox_ValueChanged(object sender, RoutedEventArgs e)
        {
            NumericBox numberBox = (NumericBox)sender;
            ParamType paramType = Global.Informations.ParamTypeMap[numberBox.Name];
            Param param = (Param)Enum.Parse(typeof(Param), numberBox.Name);

            if (Global.commProcess != null && Global.Config.OnConnected)
            {
                // Unlike the selection handlers, this one does not wait for the model. It narrows
                // numberBox.Value to float and writes it into UIValue itself, and only then calls
                // UpdateParamData.
                Global.Informations.GetParamDataProperty(paramType, param).UIValue = (float)numberBox.Value;

                Log.ToConsole(LogMsgType.Outgoing, "NumericBox_LostFocus " + numberBox.Name + " : " + numberBox.Value + " " + Global.Informations.GetParamDataProperty(paramType, param).UIValue);
                Global.commProcess.UpdateParamData(paramType, param);
            }
        }

    }
}
