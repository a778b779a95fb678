/*
 * Shows a title, optional content and one button inside the additional frame, whose visibility
 * lives in Global.Config.AdditionalFrameVisibility. Construction and loading make the frame
 * visible, and the OK click collapses it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// Message_Page.xaml 的互動邏輯
    /// </summary>
    public partial class Message_Page : System.Windows.Controls.Page
    {
        private String title = "";
        private String content = "";
        private String button = "OK";

        public Message_Page(String title, String content, String button)
        {
            InitializeComponent();

            this.title = title;
            this.content = content;
            this.button = button;

            Global.Config.AdditionalFrameVisibility = Visibility.Visible;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole( LogMsgType.Incoming, "Message_Page Loaded" );
            
            // Empty content collapses the content text block, so confirm messages show only the
            // title and the button.
            if( content.Equals("") ) {
                txtContent.Visibility = System.Windows.Visibility.Collapsed;
            }

            txtTitle.Text = title;
            txtContent.Text = content;
            btnOK.Content = button;

            // Focus starts on the button, so it receives keyboard input first.
            btnOK.Focus();

            Global.Config.AdditionalFrameVisibility = Visibility.Visible;
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            Global.Config.AdditionalFrameVisibility = System.Windows.Visibility.Collapsed;
        }
    }
}
