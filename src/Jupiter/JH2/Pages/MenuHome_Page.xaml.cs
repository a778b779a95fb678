using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Norremex.Languages;

namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// The home tab: the serial device to connect to, automatic connection, and the language.
    /// </summary>
    public partial class MenuHome_Page : Page
    {
        public MenuHome_Page()
        {
            InitializeComponent();

            Global.setBinding(lbSerialDevices, ItemsControl.ItemsSourceProperty, Global.Informations, "SerialDevices", BindingMode.OneWay);
            Global.setBinding(lbSerialDevices, Selector.SelectedItemProperty, Global.Informations, "SelectedSerialDevice", BindingMode.TwoWay);
            Global.setBinding(chkAutoConnect, ToggleButton.IsCheckedProperty, Global.Informations, "AutoConnect", BindingMode.TwoWay);

            // Items are KeyValuePair<LanguageInfo, LanguageType>; the list shows and selects the Key.
            cbLanguages.ItemsSource = CulturesHelper.SupportedLanguages;
            Global.setBinding(cbLanguages, Selector.SelectedValueProperty, Global.CulturesHelper, "SelectedLanguage", BindingMode.TwoWay);
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "MenuHome_Page Loaded");
            Global.Informations.Page = 0;
        }
    }
}
