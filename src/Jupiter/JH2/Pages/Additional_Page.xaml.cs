/*
 * Hosts a frame for overlay pages and lets other code open one through static methods. The
 * constructor stores the newest instance in a static field. Each Show method navigates that
 * instance's frame to a newly built page, so an instance must exist before any of them is called.
 */
using System.Windows;
using System.Windows.Controls;

namespace Norremex.Jupiter.JH2.Pages
{

    public partial class Additional_Page : Page
    {
        /// <summary>
        /// Overwritten on each construction, so the Show methods always target the most recently
        /// created page.
        /// </summary>
        public static Additional_Page Addition;

        public Additional_Page()
        {
            InitializeComponent();

            Addition = this;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Additionalal Page Loaded");
        }

        /// <summary>
        /// Show Voltage calibrate page
        /// </summary>
        public static void ShowVoltageCalibrate()
        {
            Addition.Additional_Frame.Navigate(new VoltageCalibrate_Page());
        }

        /// <summary>
        /// Show parameter error page
        /// </summary>
        public static void ShowParameterError(ParameterError_Page.DisconnectDelegateDefine disconnectDelegateDefine)
        {
            Addition.Additional_Frame.Navigate(new ParameterError_Page(disconnectDelegateDefine));
        }

        /// <summary>
        /// Show Message page
        /// </summary>
        public static void ShowMessage(string title, string content, string button)
        { 
            Addition.Additional_Frame.Navigate(new Message_Page(title, content, button));
        }

    }
}
