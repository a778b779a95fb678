/*
 * Abstract base for pages that gives them shared helpers. These run storyboard animations from the
 * page's own Resources, show message pages whose button text comes from the language XML, and
 * write parameters through Global.commProcess. The DirectSendData overloads send without checking
 * the connection. The WriteSimple overloads return false without sending when
 * Global.Config.OnConnected is false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.IO.Ports;
using Norremex.Jupiter.JH2.Struct;
using Norremex.Jupiter.JH2.Pages;

namespace Norremex.Jupiter.JH2
{
    public abstract class INFPage : Page
    {
        #region Public Functions
        public void invokeTimerAnimation(string storyboardName)
        {
            WPF.invokeTimerAnimation(this, Resources, storyboardName);
        }

        public void invokeAnimation(string storyboardName)
        {
            WPF.invokeAnimation(this, Resources, storyboardName);
        }

        public void invokeMessagePage(string title, string message)
        {
            // The OK caption is read from /Lang/General/Confirm_Message_OK on every call, so it
            // follows whichever language document is loaded at that time.
            string button = Global.xmlDocument.Document.SelectSingleNode("/Lang/General/Confirm_Message_OK").InnerText;
            Additional_Page.ShowMessage(title, message, button);
        }

        public void invokeConfirmMessage(string title)
        {
            string button = Global.xmlDocument.Document.SelectSingleNode("/Lang/General/Confirm_Message_OK").InnerText;
            // Passes empty content, which Message_Page handles by collapsing its content text.
            Additional_Page.ShowMessage(title, "", button);
        }
        #endregion

        #region User Protected Functions
        /// <summary>
        /// When no type is given, the single parameter is sent as HeliParam. The other overload
        /// sends a whole parameter type.
        /// </summary>
        protected bool DirectSendData(Param param, ParamType type = ParamType.HeliParam)
        {
            Log.ToConsole(LogMsgType.Outgoing, "單向寄送 ParamData");
            return Global.commProcess.NotAckChg(type, param);
        }

        protected bool DirectSendData(ParamType type)
        {
            Log.ToConsole(LogMsgType.Outgoing, "單向寄送 MixerData");
            return Global.commProcess.NotAckChg(type);
        }

        protected void GotFocusToWrite(object sender, RoutedEventArgs e)
        {
            WPF.StackOnTopTextBox(sender);
        }

        protected bool WriteSimple(Param param)
        {
            if (!Global.Config.OnConnected)
                return false;

            return Global.commProcess.UpdateParamData(ParamType.HeliParam, param);
        }

        protected bool WriteSimple(ParamType type)
        {
            if (!Global.Config.OnConnected)
                return false;

            return Global.commProcess.UpdateAllParamData(type);
        }
        #endregion

    }
}
