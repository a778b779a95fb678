/*
 * This error page shows the additional frame when it is constructed and again when it loads, and
 * it moves focus to OK. Pressing OK runs the callback supplied by its creator and then collapses
 * the frame.
 */
using Norremex.Jupiter.JH2.Struct;
using System.Windows;
using System.Windows.Controls;
using Norremex.Controls;

namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// ParameterError_Page.xaml 的互動邏輯
    /// </summary>
    public partial class ParameterError_Page : Page
    {
        public delegate void DisconnectDelegateDefine();
        public DisconnectDelegateDefine errorResetDelegateObj;

        public ParameterError_Page(DisconnectDelegateDefine errorResetDelegateObj)
        {
            InitializeComponent();
            // The delegate is stored as given and invoked without a null check, so creators must
            // pass one.
            this.errorResetDelegateObj = errorResetDelegateObj;
            Global.Config.AdditionalFrameVisibility = Visibility.Visible;
        }
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Message_Page Loaded");
            btnOK.Focus();
            Global.Config.AdditionalFrameVisibility = Visibility.Visible;
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            // The callback runs before the frame is collapsed, so its work happens while the page
            // is still visible.
            errorResetDelegateObj();
            Global.Config.AdditionalFrameVisibility = Visibility.Collapsed;
        }
    }
}
