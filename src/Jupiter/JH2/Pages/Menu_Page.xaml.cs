/*
 * Hosts the main menu: a list box picks one of four sub-pages, which are shown in a frame, and the
 * colour of a divider line changes with the choice. The list box's selected value is bound two-way
 * to Global.Config.Menu_PageNo, so the chosen page is kept in the shared configuration. The frame
 * content and the border brush both follow that selected value through SwitchConverter instances
 * built from two arrays in the same order: home with lime, setup with yellow, view with blue, more
 * with red.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Resources;
using Norremex.Controls;
using Norremex.Converters;

namespace Norremex.Jupiter.JH2.Pages
{
    public partial class Menu_Page : System.Windows.Controls.Page
    {
        /// <summary>
        /// Kept as a field so ListBoxItem_Selected acts on the same setup page instance that the
        /// frame displays.
        /// </summary>
        MenuSetup_Page pgMenuSetup;
        public Menu_Page()
        {
            InitializeComponent();
            // Created before the array so that one instance is both placed in the page list and
            // held in pgMenuSetup.
            pgMenuSetup = new MenuSetup_Page();
            Page[] listMainMenuPage = new Page[] { 
                new MenuHome_Page(),
                pgMenuSetup,
                new MenuView_Page(),
                new MenuMore_Page()
                };
            Global.setBinding(lbMainMenu, Selector.SelectedValueProperty, Global.Config, "Menu_PageNo", BindingMode.TwoWay);
            Brush[] listSelectedBarColor = new Brush[] { 
                Brushes.Lime,
                Brushes.Yellow,
                Brushes.Blue,
                Brushes.Red
            };
            Global.setBinding(bdrLine, Border.BorderBrushProperty, lbMainMenu, "SelectedValue", BindingMode.OneWay, new SwitchConverter(listSelectedBarColor));
            Global.setBinding(frmSub, ContentControl.ContentProperty, lbMainMenu, "SelectedValue", BindingMode.OneWay, new SwitchConverter(listMainMenuPage));
        }

        void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "Menu_Page Loaded");
        }

        private void ListBoxItem_Selected(object sender, RoutedEventArgs e)
        {
            // Reaches the setup page through the stored instance rather than the frame's current
            // content.
            pgMenuSetup.OpenChangeHeliType(); 
        }
    }
}
