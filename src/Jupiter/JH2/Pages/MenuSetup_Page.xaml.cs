/*
 * Code-behind for the setup menu page. In the constructor, the Enabled state and Opacity of
 * btnMenuSetup5 are bound to the UIValue of the Heli Governor_Mode parameter. Each binding uses a
 * SwitchConverter built from a four-entry array indexed by governor mode, so that button is active
 * only for the Nitro and Electric positions. The governor-mode list box sends a change on only
 * while connected, only when the selection matches the stored UIValue, and, for Nitro, only after
 * a Yes on a warning whose text comes from the language XML. Each menu button writes its setup
 * page number into Global.Config.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Norremex.Converters;
using Norremex.Jupiter.JH2.Struct;

namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// MenuSetup_Page.xaml 的互動邏輯
    /// </summary>
    public partial class MenuSetup_Page : INFPage
    {
        public MenuSetup_Page()
        {
            InitializeComponent();
          
            Global.setParamListBox(Governor_Mode);

            
            // btnMenuSetup5 is enabled only at the Nitro and Electric positions.
            object[] enabledByMode = new object[] { false, false, false, false };
            // Indexing by the cast enum needs Nitro and Electric to be below 4; a larger value
            // would throw IndexOutOfRangeException here.
            enabledByMode[(int)Global.GovernorMode.Nitro] = true;
            enabledByMode[(int)Global.GovernorMode.Electric] = true;

            Global.setBinding(btnMenuSetup5, IsEnabledProperty,
                Global.Informations.GetParamDataProperty(ParamType.Heli, Param.Governor_Mode),
                "UIValue",
                new SwitchConverter(enabledByMode));

            // This array must stay in step with enabledByMode. Disabled positions are dimmed to
            // 0.25 opacity and enabled ones get full opacity.
            object[] opacityByMode = new object[] { 0.25, 0.25, 0.25, 0.25 };
            opacityByMode[(int)Global.GovernorMode.Nitro] = 1.00;
            opacityByMode[(int)Global.GovernorMode.Electric] = 1.00;
            Global.setBinding(btnMenuSetup5, OpacityProperty,
                Global.Informations.GetParamDataProperty(ParamType.Heli, Param.Governor_Mode),
                "UIValue",
                new SwitchConverter(opacityByMode));

        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Home MenuSetup_Page Loaded");

            Global.Informations.Page = 0;
        }

        private void ListBox_HeliType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox listBox = (ListBox)sender;
            // The list box Name is the key for two lookups: ParamTypeMap must hold it, and
            // Enum.Parse needs a Param member with exactly that name, or this throws.
            ParamType paramType = Global.Informations.ParamTypeMap[listBox.Name];
            Param param = (Param)Enum.Parse(typeof(Param), listBox.Name);

            if (Global.commProcess == null || !Global.Config.OnConnected)
            {
                return;
            }

            // Continues only when the selection equals the parameter's current UIValue; any other
            // selection returns here without sending anything.
            if ((double)listBox.SelectedValue != Global.Informations.GetParamDataProperty(paramType, param).UIValue)
            {
                return;
            }

            if ((double)listBox.SelectedValue == (double)Global.GovernorMode.Nitro)//nitro
            {
                String title = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_6/HeliType/NitroTip/Title").InnerText;
                string content = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_6/HeliType/NitroTip/Content").InnerText;
                // A No answer cancels the Nitro choice. Closing the dialog does not return No, so
                // in that case the change goes ahead.
                MessageBoxResult mboxResult = MessageBox.Show(content, title, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (mboxResult == MessageBoxResult.No)
                {
                    // Resets the list to 0.0. This changes the selection again and can enter this
                    // handler a second time with the new value.
                    listBox.SelectedValue = (double)0x00;
                    return;
                }
            }

            ListBox_SelectionChanged(sender, e);
            
        }

        private void btnMenuSetup_Click(object sender, RoutedEventArgs e)
        {
            // -1 means the sender matched none of the fifteen buttons. For such a sender, neither
            // page number in Global.Config is changed.
            int setupPageNo = -1;

            if (sender == btnMenuSetup0)
            {
                setupPageNo = 0;
            }
            else if (sender == btnMenuSetup1)
            {
                setupPageNo = 1;
            }
            else if (sender == btnMenuSetup2)
            {
                setupPageNo = 2;
            }
            else if (sender == btnMenuSetup3)
            {
                setupPageNo = 3;
            }
            else if (sender == btnMenuSetup4)
            {
                setupPageNo = 4;
            }
            else if (sender == btnMenuSetup5)
            {
                setupPageNo = 5;
            }
            else if (sender == btnMenuSetup6)
            {
                setupPageNo = 6;
            }
            else if (sender == btnMenuSetup7)
            {
                setupPageNo = 7;
            }
            else if (sender == btnMenuSetup8)
            {
                setupPageNo = 8;
            }
            else if (sender == btnMenuSetup9)
            {
                setupPageNo = 9;
            }
            else if (sender == btnMenuSetup10)
            {
                setupPageNo = 10;
            }
            else if (sender == btnMenuSetup11)
            {
                setupPageNo = 11;
            }
            else if (sender == btnMenuSetup12)
            {
                setupPageNo = 12;
            }
            else if (sender == btnMenuSetup13)
            {
                setupPageNo = 13;
            }
            else if (sender == btnMenuSetup14)
            {
                setupPageNo = 14;
            }

            if (setupPageNo != -1)
            {
                // The setup page number is stored first, and then the main page is switched to 1.
                Global.Config.Setup_PageNo = setupPageNo;
                Global.Config.Main_PageNo = 1;
            }
        }

        public void OpenChangeHeliType() 
        {
            this.fbHeliType.IsOpen = true;
        }
    }
}
