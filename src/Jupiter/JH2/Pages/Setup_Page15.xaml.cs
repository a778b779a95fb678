/*
 * Setup page for thirteen helicopter tuning sliders, with one reset button for eight basic gains
 * and another for four attitude and altitude gains. Construction configures each slider through
 * Global.setParamSlider. When the config is locked, it also ties the two lock panels' enabled
 * state to the connection. A reset asks for confirmation and clears its entries in
 * Global.Informations. It then sends the whole HeliParam set through Global.commProcess, asks for
 * the set back, and reports success or failure in a message page with localized text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Norremex.Jupiter.JH2.Struct;
using System.Windows.Threading;
using Norremex.Communication;
using System.Windows.Media.Animation;
using Norremex.Controls;
using System.Windows.Interop;


namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// Setup_Page15.xaml 的互動邏輯
    /// </summary>
    public partial class Setup_Page15 : INFPage
    {
        public Setup_Page15()
        {
            InitializeComponent();
            
            // 設定文字方塊上能顯示的數字範圍
            Global.setParamSlider(Swash_Agility);
            Global.setParamSlider(Swash_Style);
            Global.setParamSlider(Swash_Gain);
            Global.setParamSlider(Swash_Expo);
            Global.setParamSlider(Rud_Gain);
            Global.setParamSlider(Rud_I_Gain);
            Global.setParamSlider(Rud_Expo);
            Global.setParamSlider(Governor_Gain);
            Global.setParamSlider(RudSpeed);
            Global.setParamSlider(AttitudeAilePGain);
            Global.setParamSlider(AttitudeElevPGain);
            Global.setParamSlider(AttitudeRuddPGain);
            Global.setParamSlider(AltitudePGain);

            // The binding is made only in locked mode. The panels then follow OnConnected one way,
            // enabled while connected and disabled otherwise; when unlocked, no binding is made
            // here.
            if ( Global.Config.Locked )
            {
                Global.setBinding(LockPanel1, IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
                Global.setBinding(LockPanel2, IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
            }
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole( LogMsgType.Incoming, "Setup_Page15 Loaded" );
            // Sets Global.Informations.Page to 0 on every load.
            Global.Informations.Page = 0;
        }

        private void btnBasicReset_Click(object sender, RoutedEventArgs e)
        {
            // Without a communication object or a connection, the button does nothing, not even
            // showing the confirmation dialog.
            if (Global.commProcess == null || !Global.Config.OnConnected) { return; }
            string message = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_15/Basic/Reset/Confirm/Message").InnerText;
            MessageBoxResult result = MessageBox.Show(message, "", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            // Only an explicit No cancels, and the dialog offers just Yes and No.
            if (result == MessageBoxResult.No)
            {
                return;
            }

            // Clears the eight basic entries locally; the other HeliParam entries keep their
            // values.
            Global.Informations.GetParamDataProperty(ParamType.HeliParam, Param.Swash_Agility).Clear();
            Global.Informations.GetParamDataProperty(ParamType.HeliParam, Param.Swash_Style).Clear();
            Global.Informations.GetParamDataProperty(ParamType.HeliParam, Param.Swash_Gain).Clear();
            Global.Informations.GetParamDataProperty(ParamType.HeliParam, Param.Swash_Expo).Clear();
            Global.Informations.GetParamDataProperty(ParamType.HeliParam, Param.Rud_Gain).Clear();        
            Global.Informations.GetParamDataProperty(ParamType.HeliParam, Param.Rud_I_Gain).Clear();            
            Global.Informations.GetParamDataProperty(ParamType.HeliParam, Param.Rud_Expo).Clear();         
            Global.Informations.GetParamDataProperty(ParamType.HeliParam, Param.Governor_Gain).Clear();

            // Both calls run even after a failure, because &= does not short-circuit, and success
            // stays true only if both return true. For example, an update that returns true
            // followed by an ask that returns false gives false and the Failed texts.
            bool success = true;
            // The write sends the whole HeliParam set, not just the cleared entries, and
            // AskAllParamData then requests the set back.
            success &= Global.commProcess.UpdateAllParamData(ParamType.HeliParam);
            success &= Global.commProcess.AskAllParamData(ParamType.HeliParam);

            // The message and the button caption both come from the Finish or the Failed branch of
            // the language XML.
            string button;
            if (success)
            {
                message = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_15/Basic/Reset/Finish/Message").InnerText;
                button = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_15/Basic/Reset/Finish/Button").InnerText;
            }
            else
            {
                message = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_15/Basic/Reset/Failed/Message").InnerText;
                button = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_15/Basic/Reset/Failed/Button").InnerText;
            }
            // The message goes in the title slot with empty content, so Message_Page shows it
            // without a content line.
            Additional_Page.ShowMessage(message, "", button);
        }

        /// <summary>
        /// Follows the same flow as the basic reset, but only for the four attitude and altitude
        /// gains.
        /// </summary>
        private void btnAttitudeReset_Click(object sender, RoutedEventArgs e)
        {
            if (Global.commProcess == null || !Global.Config.OnConnected) { return; }
            string message = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_15/Attitude/Reset/Confirm/Message").InnerText;
            MessageBoxResult result = MessageBox.Show(message, "", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            if (result == MessageBoxResult.No)
            {
                return;
            }

            Global.Informations.GetParamDataProperty(ParamType.HeliParam, Param.AttitudeAilePGain).Clear();
            Global.Informations.GetParamDataProperty(ParamType.HeliParam, Param.AttitudeElevPGain).Clear();
            Global.Informations.GetParamDataProperty(ParamType.HeliParam, Param.AttitudeRuddPGain).Clear();
            Global.Informations.GetParamDataProperty(ParamType.HeliParam, Param.AltitudePGain).Clear();

            bool success = true;
            success &= Global.commProcess.UpdateAllParamData(ParamType.HeliParam);
            success &= Global.commProcess.AskAllParamData(ParamType.HeliParam);

            string button;
            if (success)
            {
                message = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_15/Attitude/Reset/Finish/Message").InnerText;
                button = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_15/Attitude/Reset/Finish/Button").InnerText;
            }
            else
            {
                message = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_15/Attitude/Reset/Failed/Message").InnerText;
                button = Global.xmlDocument.Document.SelectSingleNode("/Lang/Setup_15/Attitude/Reset/Failed/Button").InnerText;
            }
            Additional_Page.ShowMessage(message, "", button);
        }
    }
}
