/*
 * A page whose load handler logs the event and sets the shared Global.Informations.Page value to
 * 0.
 */
using System.Windows;
using System.Windows.Controls;

namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// MenuView_Page.xaml 的互動邏輯
    /// </summary>
    public partial class MenuView_Page : Page
    {
        public MenuView_Page()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "MenuView_Page Loaded");
            // Setup_Page5 also sets 0 when it loads, while Setup_Page13 sets 10.
            Global.Informations.Page = 0;
        }
    }
}
